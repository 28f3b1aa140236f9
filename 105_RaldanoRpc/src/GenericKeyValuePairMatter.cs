namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a key-value pair within a generic dictionary in the client.
    /// </summary>
    public class GenericKeyValuePairMatter
    {
        /// <summary>
        /// The key of the element.
        /// </summary>
        public GenericValue Key { get; set; }
        
        /// <summary>
        /// The value of the element;
        /// </summary>
        public GenericValue Value { get; set; }
    }
}
