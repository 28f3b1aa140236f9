namespace Raldano.Rpc
{
    /// <summary>
    /// Denotes a method call parameter.
    /// </summary>
    public class CallParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallParameter"/> class.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public CallParameter(string name, GenericValue value)
        {
            // Neither argument is checked, so a null name or value is stored as given.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Gets the parameter name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the parameter value.
        /// </summary>
        public GenericValue Value { get; }
    }
}
