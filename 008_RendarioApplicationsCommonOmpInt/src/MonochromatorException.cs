/*
 * Exception type for the monochromator, carrying a message and, through the second constructor,
 * the exception that caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface.Exceptions
{
    public class MonochromatorException : Exception
    {
        public MonochromatorException(string message) : base(message)
        {
        }

        public MonochromatorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
