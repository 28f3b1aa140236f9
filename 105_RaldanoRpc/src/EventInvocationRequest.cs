using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an invocation request of an event from the server to the client.
    /// </summary>
    public class EventInvocationRequest
    {
        /// <summary>
        /// Arguments keep the order in which AddArgument was called; only AddArgument can change
        /// the list.
        /// </summary>
        private readonly List<EventArgument> arguments;
        
        /// <summary>
        /// Before calling the handler, the client replaces ExecutingObject with a reference built
        /// from the registration, so the handler sees the registered executing object.
        /// </summary>
        public EventInvocationRequest()
        {
            arguments = new List<EventArgument>();
        }

        /// <summary>
        /// Event registration identifier of the event invocation.
        /// </summary>
        public int EventRegistrationId { get; set; }
        
        /// <summary>
        /// Event invocation identifier of the event invocation.
        /// This ID is used to reassign the event invocation response to the request.
        /// </summary>
        public int EventInvocationId { get; set; }
        
        /// <summary>
        /// The executing object the event is invoked on.
        /// </summary>
        public ObjectReference ExecutingObject { get; set; }
        
        /// <summary>
        /// The arguments of the event.
        /// </summary>
        public IReadOnlyList<EventArgument> Arguments => arguments;

        /// <summary>
        /// Adds an argument to the event.
        /// </summary>
        /// <param name="argument">Argument to be added.</param>
        public void AddArgument(EventArgument argument)
        {
            arguments.Add(argument);
        }
    }
}
