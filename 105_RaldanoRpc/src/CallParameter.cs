namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a call parameter for a remote call.
    /// </summary>
    public class CallParameter
    {
        /// <summary>
        /// Name and value are stored as given; nothing here rejects a null name or a null value.
        /// </summary>
        public CallParameter(string name, GenericValue value)
        {
            Name = name;
            Value = value;
        }
        
        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name { get; }
        
        /// <summary>
        /// The generic value of the parameter.
        /// </summary>
        public GenericValue Value { get; }
    }
}
