using System;

namespace Raldano.Rpc.Grpc
{
    /// <summary>Thrown when the peer has closed an event stream.</summary>
    internal class EventStreamClosedException : Exception
    {
        public EventStreamClosedException()
            : base("Event stream has been closed.")
        {
        }
    }
}
