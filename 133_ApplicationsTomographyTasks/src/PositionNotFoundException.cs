/*
 * Exception for a position that cannot be found, with the three usual constructors: none, message
 * only, and message plus inner exception.
 */
namespace Applications.Tomography.Tasks
{
    using System;

    public class PositionNotFoundException : Exception
    {
        public PositionNotFoundException()
        {
        }

        public PositionNotFoundException(string message)
            : base(message)
        {
        }

        public PositionNotFoundException(string message, Exception innerException)
              : base(message, innerException)
        {
        }
    }
}
