// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The ICE detector's settings: its converter, scintillator and grid voltages (null where not read or not to be written).</summary>
    [Serializable]
    public class DetectorICE : Detector
    {
        public DetectorICE()
        {
            this.DetType = DetectorType.ICE;
            this.Name = DetectorType.ICE.ToString();
        }

        public double? Converter { get; set; }

        public double? Scintillator { get; set; }

        public double? Grid { get; set; }
    }
}
