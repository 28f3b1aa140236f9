/*
 * Request and response messages for cancelling an event registration, each carrying an exchange
 * ID.
 */
namespace Raldano.Rpc
{
    public class EventUnregistrationRequest
    {
        public string SessionId { get; set; }
        public int EventRegistrationId { get; set; }

        public int ExchangeId { get; set; }
    }

    public class EventUnregistrationResponse
    {
        /// <summary>
        /// Success means no error data was set.
        /// </summary>
        public bool IsSuccess => ErrorData == null;
        public bool IsFailure => !IsSuccess;
        public ErrorData ErrorData { get; set; }

        public int ExchangeId { get; set; }
    }
}
