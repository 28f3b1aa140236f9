namespace Rendario.Applications.SAL.Patterning
{
	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;

	/// <summary>
    /// Contains the data and properties for patterning a rectangle pattern with rotation
	/// for support of drcs too.
    /// </summary>
    internal class PatternRectangle : RectangularPattern, IPatternRectangle
    {
        /// <summary>
        /// New rectangles default to a solid fill.
        /// </summary>
        PatternFillStyle fillStyle = PatternFillStyle.Solid;
        
        public PatternRectangle(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication,
            Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        #region IPatternRectangle Members

        /// <summary>
        /// Determines how the pattern is be filled in the scan pattern.
        /// </summary>
        public PatternFillStyle FillStyle
        {
            get { return fillStyle; }
            set { fillStyle = value; }
        }

        #endregion

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        public override object Clone()
        {
            // This is a shallow copy. Reference-type settings are shared with the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Adds x and y positional offset.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
			// Only the center is moved. The size and rotation stay the same.
			this.centerLocation.X += x;
			this.centerLocation.Y += y;
        }

        /// <summary>
        /// Converts the instance of a PatternRectangle to a rectangle string representation.
        /// </summary>
        /// <returns>Rectangle string representation.</returns>
        public override string ToString()
        {
	        return string.Format
	               (
		               "Rectangle(x={0} y={1} w={2} h={3} d={4})",
		               this.centerLocation.X,
		               this.centerLocation.Y,
		               this.size.Width,
		               this.size.Height,
		               this.depth
	               );
        }
    }
}
