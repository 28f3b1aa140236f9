namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a response for an event invocation.
    /// </summary>
    public class EventInvocationResponse
    {
        /// <summary>
        /// Signals whether if the invocation was successful.
        /// </summary>
        public bool IsSuccess => ErrorData == null;
        
        /// <summary>
        /// Signals whether if the invocation failed.
        /// </summary>
        public bool IsFailure => !IsSuccess;

        /// <summary>
        /// Event invocation ID of the response. This ID is used to reassign the response to the request.
        /// </summary>
        public int EventInvocationId { get; set; }
        
        /// <summary>
        /// Error data of the invocation if the invocation failed.
        /// </summary>
        public ErrorData ErrorData { get; internal set; }
    }
}
