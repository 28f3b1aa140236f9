using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a method call request.
    /// </summary>
    public class CallRequest
    {
        /// <summary>
        /// Holds the method parameters.
        /// </summary>
        private readonly List<CallParameter> parameters;

        /// <summary>
        /// Holds the call custom data.
        /// </summary>
        private readonly Dictionary<string, string> customData;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallRequest"/> class.
        /// </summary>
        public CallRequest()
        {
            // Both collections are owned privately and exposed only through read-only views, so
            // callers can only add through the methods below.
            this.parameters = new List<CallParameter>();
            this.customData = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets or sets the call session identifier.
        /// If set to null, the session is implicit.
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Gets or sets the executing peer object reference.
        /// </summary>
        public ObjectReference ExecutingObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the method to call.
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Gets or sets the exchange identifier of the call.
        /// </summary>
        public int ExchangeId { get; set; }

        /// <summary>
        /// Gets the method parameters.
        /// </summary>
        public IReadOnlyList<CallParameter> Parameters => this.parameters;

        /// <summary>
        /// Gets or sets the call correlation data.
        /// </summary>
        public CorrelationData CorrelationData { get; set; }

        /// <summary>
        /// Gets the call custom data.
        /// </summary>
        public IReadOnlyDictionary<string, string> CustomData => this.customData;

        /// <summary>
        /// Adds a method parameter.
        /// </summary>
        /// <param name="parameter">The parameter to add.</param>
        public void AddParameter(CallParameter parameter)
        {
            this.parameters.Add(parameter);
        }

        /// <summary>
        /// Adds call custom data.
        /// </summary>
        /// <param name="key">The arbitrary custom data key.</param>
        /// <param name="value">The custom data value.</param>
        public void AddCustomValue(string key, string value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key and ArgumentNullException
            // on a null key; existing values are never overwritten.
            this.customData.Add(key, value);
        }

        /// <summary>
        /// Retrieves call custom data.
        /// </summary>
        /// <param name="key">The arbitrary custom data key.</param>
        /// <returns>The custom data value.</returns>
        public string GetCustomValue(string key)
        {
            // Throws KeyNotFoundException when the key was never added; there is no try-get
            // variant.
            return this.customData[key];
        }
    }
}
