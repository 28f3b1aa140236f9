/*
 * Holds the state shared by rectangle-like patterns: center, size, depth and rotation, plus
 * optional scan settings where a null value means unset. TopLeftLocation is not stored; it is
 * derived from center, size and rotation, and its setter solves back for the center.
 * AssignPatternParameters extends the base transfer by sending the relative interaction diameter
 * when one is set. The GIS needle position reaches IPattern through an explicit forwarding
 * property.
 */
using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

using Rendario.Types;
using Length = Rendario.Common.Quantities.Length;
using Angle = Rendario.Common.Quantities.Angle;
using AngleUnit = Rendario.Common.Quantities.AngleUnit;

using Rendario.AppliedMath;
using Rendario.Applications.SAL.Patterning;
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Provides methods and properties that are common
    /// to all rectangular pattern. Added as an internal rather
    /// than client facing interface to support refactoring.
    /// </summary>
    abstract class RectangularPattern : PatternShape, IRectangularPattern, IEndpointDetectionPattern
    {
        #region Member Data
        protected Point<Length> centerLocation;
        protected Size<Length> size;
        protected Length depth;

        protected Area area;
        /// <summary>
        /// The nullable members, overlap through scanDirection, use null to mean no value was
        /// chosen.
        /// </summary>
        protected Point<Percent>? overlap;
        protected Point<Length>? pitch;
        protected Percent relativeInteractionDiameter;
        protected RectangularScanType? scanType;
        protected RectangularScanDirection? scanDirection;
        #endregion

        #region Construction/Destruction
        /// <summary>
        /// The center is not taken here and keeps its default until CenterLocation or
        /// TopLeftLocation is assigned.
        /// </summary>
        protected RectangularPattern( PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation )
            : base( patterningApplicationManager, beamType, patterningApplication )
        {
            this.size = size;
            this.depth = depth;
            this.rotation = rotation;
        }
        #endregion
        #region IRectanularPattern Members

        public Area Area
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        public Point<Percent>? Overlap
        {
            get
            {
                return overlap;
            }
            set
            {
                overlap = value;
            }
        }

        public Point<Length>? Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                pitch = value;
            }
        }

        public Percent RelativeInteractionDiameter
        {
            get
            {
                return relativeInteractionDiameter;
            }
            set
            {
                relativeInteractionDiameter = value;
            }
        }

        public RectangularScanType? ScanType
        {
            get
            {
                return scanType;
            }
            set
            {
                scanType = value;
            }
        }

        public Point<Length> CenterLocation
        {
            get
            {
                return centerLocation;
            }
            set
            {
                centerLocation = value;
            }
        }

        public Point<Length> TopLeftLocation
        {
            get
            {
                // Rotates the half-size corner offset, with Y growing upward, by the pattern
                // rotation, which is stored in radians and converted to degrees for MatrixRotD,
                // and adds it to the center. For example, with rotation 0, center (0,0) and size
                // 10×4, the result is top-left (-5, 2).
                DoublePoint rotatedOffset = new MatrixRotD( new Angle( (double)rotation, AngleUnit.Radian ).GetValue( AngleUnit.Degree ) ) * new DoublePoint( -Size.Width / 2, Size.Height / 2 );

                double x = centerLocation.X + rotatedOffset.X;
                double y = centerLocation.Y + rotatedOffset.Y;
                return new Point<Length>( new Length( x ), new Length( y ) );
            }
            // Subtracts the same rotated offset the getter adds. Example: top-left (-5, 2), size
            // 10×4 and rotation 0 give center (0, 0). Set Size and rotation first, because this
            // uses their current values.
            set
            {
                DoublePoint rotatedOffset = new MatrixRotD( new Angle( (double)rotation, AngleUnit.Radian ).GetValue( AngleUnit.Degree ) ) * new DoublePoint( -Size.Width / 2, Size.Height / 2 );

                double x = value.X - rotatedOffset.X;
                double y = value.Y - rotatedOffset.Y;
                centerLocation = new Point<Length>( new Length( x ), new Length( y ) );
            }
        }

        /// <summary>
        /// Changing the size keeps the center fixed, so the derived top-left corner moves.
        /// </summary>
        public Size<Length> Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public Length Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }

        
        #endregion

        #region IRectangularpattern additional Members
        public RectangularScanDirection? ScanDirection
        {
            get
            {
                return scanDirection;
            }
            set
            {
                scanDirection = value;
            }
        }
        #endregion
        #region IPatteren additional Members
        protected override void AssignPatternParameters(IPatternShapeEx serverPattern)
        {
            base.AssignPatternParameters(serverPattern);

            // The diameter is sent only when set; otherwise the server keeps its current value.
            if (this.relativeInteractionDiameter != null)
            {
                serverPattern.RelativeInteractionDiameter.Value = this.relativeInteractionDiameter.Value;
            }
        }

        #region GIS

        /// <summary>
        /// Explicit IPattern implementation that forwards both get and set to the inherited
        /// GISNeedlePosition member.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get 
            { return GISNeedlePosition; }

            set
            {
                GISNeedlePosition = value;
            }

        }

        #endregion
        #endregion

    }   // /class RectangularPattern
}   // /namespace Applications.SAL.Patterning
