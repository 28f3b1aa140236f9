/*
 * Collects generic values in insertion order, exposed read-only and grown only by adding elements.
 */
using System.Collections.Generic;

namespace Raldano.Rpc
{
    public class GenericListMatter
    {
        private readonly List<GenericValue> elements;

        public GenericListMatter()
        {
            this.elements = new List<GenericValue>();
        }

        public IReadOnlyList<GenericValue> Elements => this.elements;

        /// <summary>
        /// Null elements are stored as given.
        /// </summary>
        public void AddElement(GenericValue element)
        {
            elements.Add(element);
        }
    }
}
