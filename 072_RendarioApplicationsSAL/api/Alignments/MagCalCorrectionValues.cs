// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Mag cal corrections of one set of conditions: the X and Y scale factors and the
    /// orthogonality and rotation angles.
    /// </summary>
    [Serializable]
    public class MagCalCorrectionValues
    {
        public MagCalCorrectionValues()
        {
        }

        public MagCalCorrectionValues(MagCalCorrectionValues other)
        {
            this.XCorrection = other.XCorrection;
            this.YCorrection = other.YCorrection;
            this.Orthogonality = other.Orthogonality;
            this.Rotation = other.Rotation;
        }

        public double? XCorrection { get; set; }

        public double? YCorrection { get; set; }

        public Angle Orthogonality { get; set; }

        public Angle Rotation { get; set; }

        public override string ToString()
        {
            return string.Format("X: {0}, Y: {1}, Orthogonality: {2}, Rotation: {3}",
                this.XCorrection, this.YCorrection, this.Orthogonality, this.Rotation);
        }
    }
}
