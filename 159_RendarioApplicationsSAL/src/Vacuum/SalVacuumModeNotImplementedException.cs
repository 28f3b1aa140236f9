using System;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Class SALVacuumModeNotImplementedException.
    /// Implements the <see cref="SALVacuumException" />
    /// </summary>
    /// <seealso cref="SALVacuumException" />
    [Serializable]
    class SALVacuumModeNotImplementedException : SALVacuumException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SALVacuumModeNotImplementedException" /> class.
        /// </summary>
        public SALVacuumModeNotImplementedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SALVacuumModeNotImplementedException"/> class.
        /// </summary>
        /// <param name="description">Description of the exception.</param>
        public SALVacuumModeNotImplementedException(string description) 
            : base(description)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SALVacuumModeNotImplementedException" /> class.
        /// </summary>
        /// <param name="description">Description of the exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public SALVacuumModeNotImplementedException(string description, Exception innerException) 
            : base(description, innerException)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SALVacuumModeNotImplementedException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public SALVacuumModeNotImplementedException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
                            : base(info, context)
        {
        }
    }
}
