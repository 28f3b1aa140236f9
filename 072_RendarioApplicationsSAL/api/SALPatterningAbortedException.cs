// Exception of the microscope access layer that no part holds; its callers throw it with a message, or a message and the exception that caused it.
using System;

namespace Rendario.Applications.SAL
{
    [Serializable]
    public class SALPatterningAbortedException : SALPatterningException
    {
        public SALPatterningAbortedException(string message)
            : base(message)
        {
        }

        public SALPatterningAbortedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
