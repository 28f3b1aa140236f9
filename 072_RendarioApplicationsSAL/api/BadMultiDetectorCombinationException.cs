// Exception of the microscope access layer that no part holds; its callers throw it without arguments.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Thrown where the detectors asked for at once can't be grabbed together.</summary>
    [Serializable]
    public class BadMultiDetectorCombinationException : SALImagingException
    {
        public BadMultiDetectorCombinationException()
            : base("The detectors can't be grabbed together.")
        {
        }
    }
}
