/*
 * An exception for EDX detector errors, made from a message alone or with the exception that
 * caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class EdxDetectorException : Exception
    {
        public EdxDetectorException(string message) : base(message)
        {
        }

        public EdxDetectorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
