using System.Drawing;
using System.Windows;

namespace Rendario.Applications.Common.Types
{
    public class FieldOfViewRange
    {
        /// <summary>
        /// This constructor requires that the FieldOfView Vectors not be null.
        /// </summary>
        /// <param name="minFov">The Min fov can not be null.</param>
        /// <param name="maxFov">The Max fov can not be null.</param>
        public FieldOfViewRange(Vector minFov, Vector maxFov, bool calibrated)
            : this(new SizeF((float)minFov.X, (float)minFov.Y), new SizeF((float)maxFov.X, (float)maxFov.Y), calibrated)
        {
            MinimumFieldOfViewAsVector = minFov;
            MaximumFieldOfViewAsVector = maxFov;
        }

        /// <summary>
        /// When this overload is used, the vector properties stay at their default (0,0), and
        /// ToString shows those zeros.
        /// </summary>
        public FieldOfViewRange(SizeF minFov, SizeF maxFov, bool calibrated)
        {
            MinimumFieldOfView = minFov;
            MaximumFieldOfView = maxFov;
            IsCalibrated = calibrated;
        }

        public Vector MinimumFieldOfViewAsVector { get; }
        public Vector MaximumFieldOfViewAsVector { get; }

        public SizeF MinimumFieldOfView { get; }
        public SizeF MaximumFieldOfView { get; }

        public bool IsCalibrated { get; }

        public override string ToString()
        {
            // Prints both the vector and the SizeF forms, so the vector values are zero when the
            // SizeF constructor was used.
            return $"Min={MinimumFieldOfViewAsVector}, Max={MaximumFieldOfViewAsVector}, Min={MinimumFieldOfView}, " +
                   $"Max={MaximumFieldOfView}, IsCalibrated={IsCalibrated}";
        }
    }
}
