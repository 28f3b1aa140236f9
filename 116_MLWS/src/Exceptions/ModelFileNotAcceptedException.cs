using System;

namespace MLWS.Exceptions
{
    /// <summary>
    /// The server refused an uploaded model file; the message is the server's.
    /// </summary>
    public class ModelFileNotAcceptedException : Exception
    {
        public ModelFileNotAcceptedException(string message) : base(message)
        {
        }
    }
}
