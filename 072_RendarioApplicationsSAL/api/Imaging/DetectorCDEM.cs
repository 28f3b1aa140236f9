// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The CDEM detector's settings: its bias, electronic gain and grid voltages (null where not read or not to be written).</summary>
    [Serializable]
    public class DetectorCDEM : Detector
    {
        public DetectorCDEM()
        {
            this.DetType = DetectorType.CDEM;
            this.Name = DetectorType.CDEM.ToString();
        }

        public double? Bais { get; set; }

        public double? ElectronicGain { get; set; }

        public double? Grid { get; set; }
    }
}
