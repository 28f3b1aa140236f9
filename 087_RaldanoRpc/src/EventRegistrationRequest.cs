/*
 * Plain data for a request to register an event, holding session, stream, target object, name,
 * mode and exchange id.
 */
namespace Raldano.Rpc
{
    public class EventRegistrationRequest
    {
        public EventRegistrationRequest() {}

        public string SessionId { get; set; }
        public int EventStreamId { get; set; }

        public ObjectReference ExecutingObject { get; set; }

        public string EventName { get; set; }

        public EventMode EventMode { get; set; }

        public int ExchangeId { get; set; }
    }
}
