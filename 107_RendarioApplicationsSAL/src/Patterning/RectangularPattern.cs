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

        protected Point<Percent>? overlap;

        protected Point<Length>? pitch;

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
	            // The getter rotates the center first and then applies the half-size offset. The
	            // setter removes the offset and applies the inverse rotation, so a round trip
	            // reproduces the center. For example, at zero
	            // rotation with a center of (0,0) and a 2x2 size, the getter gives (-1,1) and the
	            // setter maps that back to (0,0).
	            var rotationPoint = (MatrixD)new MatrixRotD(this.rotation.GetValue(AngleUnit.Radian))*new DoublePoint(centerLocation.X, centerLocation.Y);
                // The top is at +height/2, so Y is taken to increase upward.
                var xLocation = rotationPoint.X - size.Width / 2;
                var yLocation = rotationPoint.Y + size.Height / 2;
                return new Point<Length>(new Length(xLocation), new Length(yLocation));
            }
            set
            {
	            var rotationMatrix = (MatrixD)new MatrixRotD(-rotation.GetValue(AngleUnit.Radian));
                var xLocation = value.X + size.Width / 2;
                var yLocation = value.Y - size.Height / 2;
	            var rotationPoint = rotationMatrix*new DoublePoint(xLocation, yLocation);
                centerLocation = new Point<Length>(new Length(rotationPoint.X), new Length(rotationPoint.Y));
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
	    /// This is null until it is set, so no scan direction is implied.
	    /// </summary>
	    protected RectangularScanDirection? scanDirection;
    }

}
