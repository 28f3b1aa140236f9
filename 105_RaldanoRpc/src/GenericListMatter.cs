using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a generic list on the client.
    /// </summary>
    public class GenericListMatter
    {
        /// <summary>
        /// Elements keep insertion order; null entries and repeated values are accepted as they
        /// are.
        /// </summary>
        private readonly List<GenericValue> elements;

        public GenericListMatter()
        {
            elements = new List<GenericValue>();
        }

        /// <summary>
        /// The elements of the list.
        /// </summary>
        public IReadOnlyList<GenericValue> Elements => elements;

        /// <summary>
        /// Add an element to the list.
        /// </summary>
        /// <param name="element">Element to be added.</param>
        public void AddElement(GenericValue element)
        {
            elements.Add(element);
        }
    }
}
