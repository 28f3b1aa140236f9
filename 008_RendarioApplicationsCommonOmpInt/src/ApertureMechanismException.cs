/*
 * An exception that carries a message and, through its second constructor, also the exception that
 * caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class ApertureMechanismException : Exception
    {
        public ApertureMechanismException(string message) : base(message)
        {
        }

        public ApertureMechanismException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
