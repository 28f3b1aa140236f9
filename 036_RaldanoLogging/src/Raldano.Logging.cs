/*
 * Supplies a no-op ILogger whose Log discards everything, and the exception typed message items
 * throw for mismatched values.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Logging
{
    public class EmptyLogger : ILogger
    {
        public void Log(string message, IEnumerable<MessageItems.MessageItem> items)
        { }
    }

    public class IncorrectParamTypeException : Exception
    {
        public IncorrectParamTypeException(string message)
            : base(message)
        { }
    }
}
