using System;

namespace Raldano.Rpc.Grpc
{
    /// <summary>Thrown when the transport under an event stream fails.</summary>
    internal class TransportError : Exception
    {
        public TransportError(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
