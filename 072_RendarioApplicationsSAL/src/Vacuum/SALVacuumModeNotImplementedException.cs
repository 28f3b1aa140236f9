/*
 * Declares a serializable SALVacuumException subtype that has only pass-through constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// The class has default internal access, so code outside this assembly can catch it only as
    /// SALVacuumException.
    /// </summary>
    [Serializable()]
    class SALVacuumModeNotImplementedException : SALVacuumException
    {
        public SALVacuumModeNotImplementedException() { }
        public SALVacuumModeNotImplementedException(string description) : base(description) { }
        public SALVacuumModeNotImplementedException(string description, Exception innerException) : base(description, innerException) { }
        public SALVacuumModeNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
