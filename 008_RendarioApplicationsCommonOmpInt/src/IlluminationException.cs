using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Raised by the instrument layer when a call to the microscope's illumination fails; the message
    /// names the operation and the inner exception holds the server's error.
    /// </summary>
    public class IlluminationException : Exception
    {
        public IlluminationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
