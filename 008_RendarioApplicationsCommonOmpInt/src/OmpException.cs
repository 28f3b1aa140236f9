/*
 * Exception with a message and, through the second constructor, an inner exception as its cause.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class OmpException : Exception
    {
        public OmpException(string message) : base(message)
        {
        }

        public OmpException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
