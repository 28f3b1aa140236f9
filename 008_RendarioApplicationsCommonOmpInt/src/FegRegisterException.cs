/*
 * An exception for Feg register errors, made from a message alone or with the exception that
 * caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class FegRegisterException : Exception
    {
        public FegRegisterException(string message) : base(message)
        {
        }

        public FegRegisterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
