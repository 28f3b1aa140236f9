namespace Applications.Tomography.Tasks
{
    using System;

    /// <summary>
    /// Triggering this exception represents situation, when instrument state is set to NotReady.
    /// </summary>
    public class MicroscopeIsNotReadyException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MicroscopeIsNotReadyException" /> class.
        /// </summary>
        public MicroscopeIsNotReadyException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MicroscopeIsNotReadyException" /> class.
        /// </summary>
        /// <param name="message">
        ///     The message that describes the error.
        /// </param>
        public MicroscopeIsNotReadyException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MicroscopeIsNotReadyException" /> class.
        /// </summary>
        /// <param name="message">
        ///     The error message that explains the reason for the exception.
        /// </param>
        /// <param name="inner">
        ///     The exception that is the cause of the current exception. If the innerException parameter is not a null reference,
        ///     the current exception is raised in a catch block that handles the inner exception.
        /// </param>
        public MicroscopeIsNotReadyException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
