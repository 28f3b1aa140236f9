// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>The settling time tables of a beam: after beam current and after high voltage changes.</summary>
    [Serializable]
    public class BeamSettlingTimes
    {
        public ValueChangeSettlingTimes BeamCurrentSettlingTimes { get; set; }

        public ValueChangeSettlingTimes HighVoltageSettlingTimes { get; set; }
    }
}
