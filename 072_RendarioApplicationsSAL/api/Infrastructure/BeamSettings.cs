// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>The configured settings of one beam.</summary>
    [Serializable]
    public class BeamSettings : IBeamSettings
    {
        public BeamSettings()
        {
            this.BeamSettlingTimes = new BeamSettlingTimes();
        }

        public BeamSettlingTimes BeamSettlingTimes { get; set; }
    }
}
