using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Raised by the instrument layer when an image acquisition fails; the inner exception holds the server's error.
    /// </summary>
    public class AcquisitionException : Exception
    {
        public AcquisitionException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
