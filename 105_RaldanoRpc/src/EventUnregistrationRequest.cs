namespace Raldano.Rpc
{
    /// <summary>
    /// Global event unregistration request.
    /// </summary>
    public class EventUnregistrationRequest
    {
        /// <summary>
        /// Gets or sets event registration identifier.
        /// </summary>
        public int EventRegistrationId { get; set; }

        /// <summary>
        /// Gets or sets exchange identifier.
        /// </summary>
        public int ExchangeId { get; set; }
    }
}
