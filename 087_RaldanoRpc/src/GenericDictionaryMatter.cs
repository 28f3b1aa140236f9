/*
 * Keeps dictionary entries as key-value pairs in insertion order, exposed only as a read-only
 * list.
 */
using System.Collections.Generic;

namespace Raldano.Rpc
{
    public class GenericDictionaryMatter
    {
        private readonly List<GenericKeyValuePairMatter> elements;

        public GenericDictionaryMatter()
        {
            this.elements = new List<GenericKeyValuePairMatter>();
        }

        public IReadOnlyList<GenericKeyValuePairMatter> Elements => this.elements;

        /// <summary>
        /// Appends with no key check, so entries with duplicate keys are all kept.
        /// </summary>
        public void AddElement(GenericKeyValuePairMatter element)
        {
            elements.Add(element);
        }
    }
}
