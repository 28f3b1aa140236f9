// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The ETD detector's settings: its grid voltage (null where not read or not to be written).</summary>
    [Serializable]
    public class DetectorETD : Detector
    {
        public DetectorETD()
        {
            this.DetType = DetectorType.ETD;
            this.Name = DetectorType.ETD.ToString();
        }

        public double? GridVoltage { get; set; }
    }
}
