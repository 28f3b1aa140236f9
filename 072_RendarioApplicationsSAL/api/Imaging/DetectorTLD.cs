// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The TLD detector's settings: mirror and suction tube voltages, the custom filter and the secondary electron energy filter (null where not read or not to be written).</summary>
    [Serializable]
    public class DetectorTLD : Detector
    {
        public DetectorTLD()
        {
            this.DetType = DetectorType.TLD;
            this.Name = DetectorType.TLD.ToString();
        }

        public double? Mirror { get; set; }

        public double? SuctionTubeVoltage { get; set; }

        public bool? EnableCustomFilter { get; set; }

        public double? FilterDwellTime { get; set; }

        public bool? EnableSEFiltering { get; set; }

        public double? MinimalEnergy { get; set; }

        public double? MaximalEnergy { get; set; }
    }
}
