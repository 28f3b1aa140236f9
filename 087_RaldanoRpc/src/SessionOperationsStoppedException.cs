/*
 * Plain exception type with a parameterless and a message-only constructor, no inner-exception
 * overload.
 */
using System;

namespace Raldano.Rpc
{
    class SessionOperationsStoppedException : Exception
    {
        public SessionOperationsStoppedException() { }
        public SessionOperationsStoppedException(string message) : base(message) { }
    }
}
