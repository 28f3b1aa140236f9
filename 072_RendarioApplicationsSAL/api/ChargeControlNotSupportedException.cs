// Exception of the microscope access layer that no part holds; its callers throw it without arguments.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Thrown by every member of the charge control where the microscope has none.</summary>
    [Serializable]
    public class ChargeControlNotSupportedException : SALPatterningException
    {
        public ChargeControlNotSupportedException()
            : base("Charge control is not supported on this system.")
        {
        }
    }
}
