// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// The microscope conditions that a stored set of mag cal correction values belongs to; the
    /// table matches entries on these four fields.
    /// </summary>
    [Serializable]
    public class MagCalConditions
    {
        public BeamType BeamType { get; set; }

        public int GainRange { get; set; }

        public Angle ScanRotation { get; set; }

        public Voltage Voltage { get; set; }

        public override string ToString()
        {
            return string.Format("BeamType: {0}, GainRange: {1}, ScanRotation: {2}, Voltage: {3}",
                this.BeamType, this.GainRange, this.ScanRotation, this.Voltage);
        }
    }
}
