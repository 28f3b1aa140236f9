/*
 * Exception type for the stage, carrying a message and optionally the inner exception that caused
 * it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class StageException : Exception
    {
        public StageException(string message) : base(message)
        {
        }

        public StageException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
