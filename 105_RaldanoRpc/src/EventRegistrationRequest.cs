namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a request for an event registration.
    /// </summary>
    public class EventRegistrationRequest
    {
        /// <summary>
        /// Session ID of the client.
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// ID of the event stream the event invocations are delivered on.
        /// </summary>
        public int EventStreamId { get; set; }

        /// <summary>
        /// The executing object of the registration.
        /// 
        /// Events might be registered on a class or an object.
        /// </summary>
        public ObjectReference ExecutingObject { get; set; }

        /// <summary>
        /// The name of the event to be registered.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Event mode of the event to be registered.
        /// </summary>
        public EventMode EventMode { get; set; }

        /// <summary>
        /// Exchange ID of the registration request.
        /// </summary>
        public int ExchangeId { get; set; }
    }
}
