/*
 * Defines the regular cross-section pattern. It is a rectangular pattern that adds a scan method,
 * a multi-scan pass count and a scan ratio to the center, size, depth and rotation that
 * RectangularPattern keeps. Offsets and text output work on the inherited center and size fields.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;

    internal class PatternRegularCrossSection : RectangularPattern, IPatternRegularCrossSection
    {
        /// <summary>
        /// Starts as Vertical, so a new cross section has a scan method even if the caller never
        /// sets one. Null can still be assigned afterwards.
        /// </summary>
        RCSScanMethod? scanMethod = RCSScanMethod.Vertical;

        public PatternRegularCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication,
            Size<Length> size, Length depth, Angle rotation)
            :base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        #region IPatternRegularCrossSection Members

        public RCSScanMethod? ScanMethod
        {
            get { return scanMethod; }
            set { scanMethod = value; }
        }

	    public int? MultiScanPassCount { get; set; }

	    public double? ScanRatio { get; set; }

		#endregion

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        public override object Clone()
        {
            // This is a field-by-field copy. The center is a value type, so AddOffset on the clone
            // leaves the original in place.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Adds x and y positional offset.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
			this.centerLocation.X += x;
			this.centerLocation.Y += y;
        }

        /// <summary>
        /// Converts the instance of a PatternRegularCrossSection to a rectangle string representation.
        /// </summary>
        /// <returns>Rectangle string representation.</returns>
        public override string ToString()
        {
	        return string.Format
	               (
		               "RegularCrossSection(x={0} y={1} w={2} h={3} d={4})",
		               this.centerLocation.X,
		               this.centerLocation.Y,
		               this.size.Width,
		               this.size.Height,
		               this.depth
	               );
        }
    }
}
