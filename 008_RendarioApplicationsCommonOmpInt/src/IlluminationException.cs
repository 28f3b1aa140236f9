/*
 * Declares an exception type with two constructors: a message alone, or a message with an inner
 * exception.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class IlluminationException : Exception
    {
        public IlluminationException(string message) : base(message)
        {
        }

        public IlluminationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
