// Exception of the microscope access layer that no part holds; its callers throw it with a message, or a message and the exception that caused it.
using System;

namespace Rendario.Applications.SAL
{
    [Serializable]
    public class SALServerConnectionException : SALException
    {
        public SALServerConnectionException(string message)
            : base(message)
        {
        }

        public SALServerConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
