namespace Applications.Tomography.Tasks
{
    using System;

    /// <summary>
    ///     Exception for invalid holder calibration configuration.
    /// </summary>
    public class InvalidHolderCalibrationException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="InvalidHolderCalibrationException" /> class.
        /// </summary>
        public InvalidHolderCalibrationException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InvalidHolderCalibrationException" /> class.
        /// </summary>
        /// <param name="message">
        ///     The message that describes the error.
        /// </param>
        public InvalidHolderCalibrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InvalidHolderCalibrationException" /> class.
        /// </summary>
        /// <param name="message">
        ///     The error message that explains the reason for the exception.
        /// </param>
        /// <param name="inner">
        ///     The exception that is the cause of the current exception. If the innerException parameter is not a null reference,
        ///      the current exception is raised in a catch block that handles the inner exception.
        /// </param>
        public InvalidHolderCalibrationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
