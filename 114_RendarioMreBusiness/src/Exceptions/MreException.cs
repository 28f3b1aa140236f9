using System;

namespace Rendario.Mre.Exceptions
{
    /// <summary>
    /// Raised when mineral reference data cannot be saved.
    /// </summary>
    public class MreException : Exception
    {
        public MreException(string message) : base(message)
        {
        }

        public MreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
