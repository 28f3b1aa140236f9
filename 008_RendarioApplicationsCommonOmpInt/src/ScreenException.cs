using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Raised by the instrument layer when the fluorescent screen cannot be moved; the inner exception holds the server's error.
    /// </summary>
    public class ScreenException : Exception
    {
        public ScreenException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
