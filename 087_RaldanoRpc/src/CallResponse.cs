namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a method call response.
    /// </summary>
    public class CallResponse
    {
        /// <summary>
        /// Gets a value indicating whether the response is successful.
        /// </summary>
        public bool IsSuccess => this.ErrorData == null;

        /// <summary>
        /// Gets a value indicating whether the response is a failure.
        /// </summary>
        public bool IsFailure => this.IsSuccess == false;

        /// <summary>
        /// Gets or sets the method return value.
        /// </summary>
        public GenericValue ReturnValue { get; set; }

        /// <summary>
        /// Gets or sets the method error data.
        /// </summary>
        public ErrorData ErrorData { get; set; }

        /// <summary>
        /// The exchange identifier of the call.
        /// </summary>
        public int ExchangeId { get; set; }
    }
}
