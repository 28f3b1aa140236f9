// Exception of the microscope access layer that no part holds; its callers throw it with a message.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Thrown where the platform returns an image made with other settings than those asked for.</summary>
    [Serializable]
    public class ParameterMismatchException : SALImagingException
    {
        public ParameterMismatchException(string message)
            : base(message)
        {
        }
    }
}
