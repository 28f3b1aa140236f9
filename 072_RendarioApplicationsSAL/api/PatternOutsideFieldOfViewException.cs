// Exception of the microscope access layer that no part holds; its callers throw it with a message.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Thrown where a pattern lies outside the beam's field of view.</summary>
    [Serializable]
    public class PatternOutsideFieldOfViewException : SALPatterningException
    {
        public PatternOutsideFieldOfViewException(string message)
            : base(message)
        {
        }
    }
}
