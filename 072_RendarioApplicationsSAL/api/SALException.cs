// Exception of the microscope access layer that no part holds; its callers throw it with a message, or a message and the exception that caused it.
using System;

namespace Rendario.Applications.SAL
{
    [Serializable]
    public class SALException : Exception
    {
        public SALException(string message)
            : base(message)
        {
        }

        public SALException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SALException()
        {
        }

        protected SALException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
