namespace Rendario.Applications.SAL.Patterning
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;

	/// <summary>
    /// Contains the data and properties for patterning a polygon pattern
    /// </summary>
    internal class PatternPolygon : PatternShape, IPatternPolygon
    {
        private IList<Point<Length>> points;
        Length depth;

		public bool EnableCutEdgeOffsets { get; set; }

	    protected Area area;

        protected Point<Percent>? overlap;

	    protected Point<Length>? pitch;

        protected PolygonScanType? scanType;

	    protected Point<Length>? centerLocation;

        public PatternPolygon(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication,
            IList<Point<Length>> points, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            // A polygon needs at least three vertices. This throws a NullReferenceException if
            // points is null.
            if (points.Count < 3)
            {
                throw new SALPatterningException("Number of polygon points < 3");
            }

            this.depth = depth;
            // The caller's list is stored as it is, not copied, so later changes to that list
            // change this polygon too.
            this.points = points;
            this.rotation = rotation;
        }

        #region IPatternPolygon Members

        public PolygonScanType? ScanType
        {
            get { return scanType; }
            set { scanType = value; }
        }
        
        public IList<Point<Length>> Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// The depth of the pattern
        /// </summary>
        public Length Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        #endregion

        public Area Area
        {
            get { return area; }
            set { area = value; }
        }

	    /// <remarks>x coordinate is stepOverX, y coordinate is stepOverY
        /// The values are between 0 (0%) and 1.0 (100%)
        /// </remarks>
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

	    public Point<Length>? CenterLocation
	    {
		    get { return centerLocation; }
		    set { centerLocation = value; }
	    }

	    public double? LastLineMultiplier { get; set; }



        #region ICloneable Members

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        public override object Clone()
        {
            // This is a shallow copy, so the clone shares the same Points list as the original.
            return this.MemberwiseClone();
        }

        #endregion

        #region IPattern Members

        /// <summary>
        /// Adds x and y positional offset.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
        }

        #endregion

        /// <summary>
        /// Converts the instance of a PatternPolygon to a polygon string representation.
        /// </summary>
        /// <returns>Polygon string representation.</returns>
        public override string ToString()
        {
            // The output looks like "Polygon(x0=.. y0=.. x1=.. y1=.. ... d=..)", with one x/y pair
            // for each vertex in order.
            var sb = new StringBuilder("Polygon(");

            for (int i = 0; i < points.Count; i++)
            {
                string datax = string.Format("x{0}={1} y{2}={3} ", i, points[i].X, i, points[i].Y);
                sb.Append(datax);
            }

            string datad = string.Format("d={0})", this.depth);
            sb.Append(datad);

            return sb.ToString();
        }

	    public RectangularScanDirection? ScanDirection { get; set; }
	    /// <summary>
	    /// determines if the patternFill is a Regular Cross Section.
	    /// </summary>
	    public bool? CrossSectionMill { get; set; }
	    /// <summary>
	    /// Cleaning Cross Section in Mira
	    /// </summary>
	    public int? MultiScanPassCount { get; set; }
	    /// <summary>
	    /// Scan ratio, used for class 1 GIS
	    /// </summary>
	    public double? ScanRatio { get; set; }

    }
}
