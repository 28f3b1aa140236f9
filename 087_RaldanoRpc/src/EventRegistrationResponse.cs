/*
 * Result of an event registration. Success means ErrorData is null, and ExchangeId pairs it with
 * its request.
 */
using Raldano.Exceptions;

namespace Raldano.Rpc
{
    public class EventRegistrationResponse
    {
        public EventRegistrationResponse() {}

        public bool IsSuccess => this.ErrorData == null;
        public bool IsFailure => !IsSuccess;

        public int EventRegistrationId { get; set; }

        public ErrorData ErrorData { get; set; }

        public int ExchangeId { get; set; }
    }
}
