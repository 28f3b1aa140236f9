/*
 * Base for rectangle-shaped patterns. It keeps a center, a size, a depth and the inherited
 * rotation, plus optional overlap, pitch, scan type and scan direction. The top-left corner is not
 * stored. It is derived from the center, half the size and the rotation each time it is read, and
 * setting it recomputes the center.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using Rendario.AppliedMath;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;
    using Rendario.Types;

	/// <summary>
    /// Represents a rectangular pattern.
    /// </summary>
    internal abstract class RectangularPattern : PatternShape, IRectangularPattern
    {
        /// <summary>
        /// The constructor does not set this, so it stays at the default point until
        /// CenterLocation, TopLeftLocation or a subclass's AddOffset changes it.
        /// </summary>
        protected Point<Length> centerLocation;
        protected Size<Length> size;
        protected Length depth;
	    protected Area area;

	    public bool EnableCutEdgeOffsets { get; set; }

	    public Area Area
	    {
		    get { return this.area; }
		    set { this.area = value; }
	    }

        /// <summary>
        /// Nullable x/y values; null means the caller has not chosen an overlap or pitch.
        /// </summary>
        protected Point<Percent>? overlap;

        protected Point<Length>? pitch;

        /// <summary>
        /// Stored as given. Nothing in this class applies it to the size or pitch.
        /// </summary>
        protected Percent relativeInteractionDiameter;

        protected RectangularScanType? scanType;

	    public Point<Percent>? Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }

	    public Point<Length>? Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

	    public Percent RelativeInteractionDiameter
        {
            get { return relativeInteractionDiameter; }
            set { relativeInteractionDiameter = value; }
        }

	    public RectangularScanType? ScanType
	    {
		    get { return scanType; }
		    set { scanType = value; }
	    }

        protected RectangularPattern(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication,
            Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.size = size;
            this.depth = depth;
            // The rotation goes into the inherited field that TopLeftLocation reads.
            this.rotation = rotation;
        }

        #region IRectangularPattern Members

        public Point<Length> CenterLocation
        {
            get { return centerLocation; }
            set { centerLocation = value; }
        }

        public Point<Length> TopLeftLocation
        {
            get
            {
	            // The getter rotates the half-size offset and takes it from the center. The setter
	            // adds the same rotated offset, so a round trip reproduces the center. For example,
	            // at zero rotation with a center of (0,0) and a 2x2 size, the getter gives (-1,1)
	            // and the setter maps that back to (0,0).
	            var offset = (MatrixD)new MatrixRotD(this.rotation.GetValue(AngleUnit.Radian))*new DoublePoint(size.Width / 2, 0.0 - size.Height / 2);
                var xLocation = centerLocation.X - offset.X;
                var yLocation = centerLocation.Y - offset.Y;
                return new Point<Length>(new Length(xLocation), new Length(yLocation));
            }
            set
            {
	            // Uses the rotation and size current at the time of the call, so set them before
	            // TopLeftLocation. Changing them afterwards keeps the center and moves the derived
	            // corner.
	            var offset = (MatrixD)new MatrixRotD(this.rotation.GetValue(AngleUnit.Radian))*new DoublePoint(size.Width / 2, 0.0 - size.Height / 2);
                var xLocation = value.X + offset.X;
                var yLocation = value.Y + offset.Y;
                centerLocation = new Point<Length>(new Length(xLocation), new Length(yLocation));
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

	    public RectangularScanDirection? ScanDirection
	    {
		    get { return this.scanDirection; }
		    set { this.scanDirection = value; }
	    }

	    #endregion

	    /// <summary>
	    /// Backing field for ScanDirection; it starts null.
	    /// </summary>
	    protected RectangularScanDirection? scanDirection;
    }

}
