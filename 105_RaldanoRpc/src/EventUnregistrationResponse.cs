namespace Raldano.Rpc
{
    /// <summary>
    /// Global event unregistration response.
    /// </summary>
    public class EventUnregistrationResponse
    {
        /// <summary>
        /// Indicates whether global event unregistration was successful.
        /// </summary>
        public bool IsSuccess
        {
            // Success depends only on ErrorData being null; its setter is internal, so only this
            // assembly can mark a response as failed.
            get => ErrorData == null;
        }

        /// <summary>
        /// Indicates whether global event unregistration failed.
        /// </summary>
        public bool IsFailure
        {
            get => !IsSuccess;
        }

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
