/*
 * Holds the shared state of rectangular patterns in protected fields open to subclasses: center,
 * size, depth, area, overlap, pitch, relative interaction diameter and optional scan type and
 * direction. The top-left corner is never stored. It is derived from center, size and the
 * inherited rotation when read, and a write turns it back into a new center. When server
 * parameters are assigned, the base class writes its parameters first, and this class then adds
 * the relative interaction diameter.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using Common.Metadata;
    using Common.Quantities;

    using Rendario.AppliedMath;
    using Rendario.Types;
    using Rendario.Infrastructure;
    using Rendario.Applications.SAL.Patterning.Infrastructure;

    using SDBPatternDefinitionExLib       = SDBPATTERNEXLIBLib;
    using xTInstrument                   = xTInstrument;


    /// <summary>
    /// Objektbasierte Betrachtung eines Muster-Rechtecks.
    /// </summary>
    internal abstract class RectangularPattern : PatternShape, IRectangularPattern
    {
        protected Point<Length>       centerLocation;
        protected Size<Length>        size;
        protected Length              depth;

        protected Area                area;

        /// <summary>
        /// Overlap, pitch, scan type and scan direction are nullable, so an unset value stays
        /// distinct from zero or from a default enum member.
        /// </summary>
        protected Point<Percent> ?        overlap;
        protected Point<Length>  ?        pitch;

        protected Percent                   relativeInteractionDiameter;

        protected RectangularScanType ?     scanType;
        protected RectangularScanDirection ? scanDirection;


        public Area Area
        {
            get { return area; }
            set { area = value; }
        }

        public Point<Percent> ? Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }

        public Point<Length> ? Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        public Percent RelativeInteractionDiameter
        {
            get { return relativeInteractionDiameter; }
            set { relativeInteractionDiameter = value; }
        }

        /// <summary>
        /// Scanart/-strategie.
        /// </summary>
        public RectangularScanType ? ScanType
        {
            get { return scanType; }
            set { scanType = value; }
        }

        #region Coordinates + Size
        //------------------------------------------------------------------------

        public Point<Length> CenterLocation
        {
            get { return centerLocation; }
            set { centerLocation = value; }
        }


        public Point<Length> TopLeftLocation
        {
            get 
            {
                // The rotation matrix is applied to the half-size corner offset, which is then
                // added to the center. Example: at 0
                // degrees, center (0,0) and size 4x2 give a top-left of (-2, 1).
                MatrixD transformMatrix = new MatrixRotD( rotation.GetValue(AngleUnit.Degree)  );

                // Only the raw Value of width, height and center is used, so all of them must be
                // in the same unit for the sum to be meaningful.
                DoublePoint offset = transformMatrix * new DoublePoint(-size.Width.Value / 2.0, size.Height.Value / 2.0);

                double x = centerLocation.X.Value + offset.X;
                double y = centerLocation.Y.Value + offset.Y;

                return new Point<Length>(new Length(x), new Length(y));
            }

            set 
            {
                // The conversion uses the current size and rotation, so set those before
                // TopLeftLocation; changing them afterwards keeps the center and moves the corner.
                // With size 4x2 at 0 degrees, writing (-2, 1) gives center (0, 0), the inverse of
                // the getter's example.
                MatrixD transformMatrix = new MatrixRotD(rotation.GetValue(AngleUnit.Degree));

                // The setter subtracts the same rotated corner offset from the given point, the
                // inverse step of the getter.
                DoublePoint offset = transformMatrix * new DoublePoint(-size.Width.Value / 2.0, size.Height.Value / 2.0);

                double x = value.X.Value - offset.X;
                double y = value.Y.Value - offset.Y;

                centerLocation = new Point<Length>(new Length(x), new Length(y)); 
            }
        }


        public Size<Length> Size
        {
            get { return size; }
            set { size = value; }
        }

        public Length Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public RectangularScanDirection ? ScanDirection
        {
            get { return scanDirection; }
            set { scanDirection = value; }
        }
        //------------------------------------------------------------------------
        #endregion Coordinates + Size

        protected RectangularPattern( PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base( patterningApplicationManager, beamType, patterningApplication )
        {
            this.size     = size;
            this.depth    = depth;
            // centerLocation is not set here and keeps its default value until CenterLocation or
            // TopLeftLocation is assigned.
            this.rotation = rotation;
        }

        protected override void AssignPatternParameters(SDBPatternDefinitionExLib.IPatternShapeEx serverPattern)
        {
            // The base parameters are written first; the relative interaction diameter is written
            // only when it is set, so a null value leaves the server's value untouched.
            base.AssignPatternParameters(serverPattern);
            if(relativeInteractionDiameter != null)
            {
                serverPattern.RelativeInteractionDiameter.Value = relativeInteractionDiameter.Value;
            }
        }


        #region IPattern Members

        /// <summary>
        /// Explicit IPattern implementation that forwards to the inherited GISNeedlePosition
        /// member, so both access paths read and write the same value.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get
            {
                return this.GISNeedlePosition;
            }
            set
            {
                this.GISNeedlePosition = value;
            }
        }

        #endregion
    }
}
