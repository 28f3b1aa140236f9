namespace Raldano.Rpc
{
    /// <summary>
    /// Contains error data upon a failure in a call or an event registration.
    /// </summary>
    public class ErrorData
    {
        /// <summary>
        /// The exception type the error occurred with.
        /// </summary>
        public string ExceptionType { get; set; }
        
        /// <summary>
        /// The error message.
        /// </summary>
        public string Message { get; set; }
    }
}
