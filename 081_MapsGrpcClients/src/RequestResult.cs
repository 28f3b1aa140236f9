namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Outcome of a call that returns no data. Only the parameterless constructor yields Success.
    /// </summary>
    public class RequestResult
    {
        /// <summary>
        /// Returns true if request succeeded.
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// Returns true if request failed.
        /// </summary>
        public bool Failure => !Success;

        /// <summary>
        /// Returns operation message.
        /// </summary>
        public string? Message { get; }

        /// <summary>
        /// Message from the underlying exception, set only by the two-argument constructor; it is
        /// null otherwise.
        /// </summary>
        public string? OrigMessage { get; }

        /// <summary>
        /// Returns a succeeded request result.
        /// </summary>
        public RequestResult()
        {
            Success = true;
        }

        /// <summary>
        /// Returns a failed request result and a message.
        /// </summary>
        /// <param name="message">Request operation message.</param>
        public RequestResult(string message)
        {
            Success = false;
            Message = message;
        }

        /// <summary>
        /// Failure with both a caller-facing message and the original exception text.
        /// </summary>
        public RequestResult(string message, string origMessage)
        {
            Success = false;
            Message = message;
            OrigMessage = origMessage;
        }
    }
}
