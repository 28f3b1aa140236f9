/*
 * Exception type for stage moves, carrying a message and optionally the inner exception that
 * caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class StageMoveException : Exception
    {
        public StageMoveException(string message) : base(message)
        {
        }

        public StageMoveException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
