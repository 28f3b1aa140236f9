using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a generic dictionary on the client.
    /// </summary>
    public class GenericDictionaryMatter
    {
        /// <summary>
        /// Stored as a list of pairs in insertion order. Keys are never compared, so duplicate keys
        /// are kept and there is no lookup by key.
        /// </summary>
        private readonly List<GenericKeyValuePairMatter> elements;

        public GenericDictionaryMatter()
        {
            elements = new List<GenericKeyValuePairMatter>();
        }

        /// <summary>
        /// The elements of the dictionary.
        /// </summary>
        public IReadOnlyList<GenericKeyValuePairMatter> Elements => elements;

        /// <summary>
        /// Adds an element to the dictionary.
        /// </summary>
        /// <param name="element">Element to be added.</param>
        public void AddElement(GenericKeyValuePairMatter element)
        {
            elements.Add(element);
        }
    }
}
