/*
 * Result of an event invocation. It counts as successful exactly when ErrorData is null, so a new
 * instance reports success.
 */
using Raldano.Exceptions;

namespace Raldano.Rpc
{
    public class EventInvocationResponse
    {
        public EventInvocationResponse() {}

        public bool IsSuccess => this.ErrorData == null;
        public bool IsFailure => !IsSuccess;

        public int EventInvocationId { get; set; }

        public ErrorData ErrorData { get; set; }
    }
}
