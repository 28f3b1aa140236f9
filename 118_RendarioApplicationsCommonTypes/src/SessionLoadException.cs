using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Marked serializable so the exception can cross remoting or serialization boundaries; the
    /// protected serialization constructor below must stay for that to work.
    /// </summary>
    [Serializable()]
    public class SessionLoadException : System.ApplicationException
    {
        public SessionLoadException() : base() { }
        public SessionLoadException(string message) : base(message) { }
        public SessionLoadException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected SessionLoadException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
