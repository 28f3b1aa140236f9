/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Raldano.Rpc
{
    class SessionNotFoundException : Exception
    {
        public SessionNotFoundException() { }
        public SessionNotFoundException(string message) : base(message) { }
    }
}
