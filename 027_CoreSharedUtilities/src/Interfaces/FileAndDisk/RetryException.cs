/*
 * An exception type for operations that fail and can be retried, with the three standard exception
 * constructors.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public class RetryException : Exception
    {
        public RetryException()
        {
        }

        public RetryException(string message) : base(message)
        {
        }

        public RetryException(string message, Exception inner) : base(message, inner)
        {
        }

    }
}
