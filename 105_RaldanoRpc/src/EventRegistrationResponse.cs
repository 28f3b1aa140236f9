namespace Raldano.Rpc
{
    /// <summary>
    /// Global event registration response.
    /// </summary>
    public class EventRegistrationResponse
    {
        /// <summary>
        /// Indicates whether global event registration was successful.
        /// </summary>
        public bool IsSuccess
        {
            // Success depends only on ErrorData being null; EventRegistrationId is not checked, so
            // a default identifier alone does not mark a failure.
            get => ErrorData == null;
        }

        /// <summary>
        /// Indicates whether global event registration failed.
        /// </summary>
        public bool IsFailure
        {
            // Always the exact negation of IsSuccess.
            get => !IsSuccess;
        }

        /// <summary>
        /// Gets event registration identifier.
        /// </summary>
        public int EventRegistrationId { get; set; }

        /// <summary>
        /// Gets error data.
        /// </summary>
        public ErrorData ErrorData { get; internal set; }

        /// <summary>
        /// Gets exchange identifier.
        /// </summary>
        public int ExchangeId { get; set; }
    }
}
