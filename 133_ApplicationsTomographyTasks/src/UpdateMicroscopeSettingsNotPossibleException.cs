using System;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Exception thrown when the microscope settings cannot be updated.
    /// </summary>
    class UpdateMicroscopeSettingsNotPossibleException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UpdateMicroscopeSettingsNotPossibleException()
        {
        }
        /// <summary>
        /// Constructor with serializable exception message
        /// </summary>
        /// <param name="message"></param>
        public UpdateMicroscopeSettingsNotPossibleException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Constructor with serializable exception message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public UpdateMicroscopeSettingsNotPossibleException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
