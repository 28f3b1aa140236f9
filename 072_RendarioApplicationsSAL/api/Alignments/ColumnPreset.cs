// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>A column preset: the values it sets; a null value is left as it is when the preset is applied.</summary>
    [Serializable]
    public class ColumnPreset
    {
        public Length WorkingDistance { get; set; }

        public Voltage StageBias { get; set; }

        public double? Spot { get; set; }

        public Voltage LandingEnergy { get; set; }

        public bool? BeamDecelerationModeOn { get; set; }
    }
}
