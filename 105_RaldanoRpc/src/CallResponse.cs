namespace Raldano.Rpc
{
    /// <summary>
    /// Represents call response from a service to a client.
    /// </summary>
    public class CallResponse
    {
        /// <summary>
        /// Query success of the call.
        /// </summary>
        public bool IsSuccess => ErrorData == null;
        
        /// <summary>
        /// Query failure of the call.
        /// </summary>
        public bool IsFailure => !IsSuccess;

        /// <summary>
        /// Return value of the successfully completed call.
        /// </summary>
        public GenericValue ReturnValue { get; set; }
        
        /// <summary>
        /// Error data corresponding to a failing of the call.
        /// </summary>
        public ErrorData ErrorData { get; set; }

        /// <summary>
        /// Exchange ID of the call response.
        /// </summary>
        public int ExchangeId { get; set; }
    }
}
