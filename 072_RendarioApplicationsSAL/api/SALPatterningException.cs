// Exception of the microscope access layer that no part holds; its callers throw it with no message, a message, or a message and the exception that caused it.
using System;

namespace Rendario.Applications.SAL
{
    [Serializable]
    public class SALPatterningException : SALException
    {
        public SALPatterningException()
            : base("A patterning call failed")
        {
        }

        public SALPatterningException(string message)
            : base(message)
        {
        }

        public SALPatterningException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
