namespace Rendario.Applications.SAL.Patterning
{
	using System;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;

	/// <summary>
    /// Contains the data and properties for patterning a line pattern.
    /// </summary>
    internal class PatternLine : PatternShape, IPatternLine
    {
        
        private Point<Length> startPosition;
        private Point<Length> endPosition;
        private Length depth;

        /// <summary>
        /// Creates a line with the parameters that are needed for this.
        /// </summary>
        /// <param name="beamType">The beam type to be used.</param>
        /// <param name="patterningApplication">The patterning application that is used for this pattern.</param>
        /// <param name="startPosition">The x/y start position of the pattern in meter.</param>
        /// <param name="endPosition">The x/y end position of the pattern in meter.</param>
        /// <param name="depth">The depth of the pattern in meter.</param>
        public PatternLine(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication,
            Point<Length> startPosition, Point<Length> endPosition, Length depth)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.startPosition = startPosition;
            this.endPosition = endPosition;
            this.depth = depth;
        }

        #region Properties from concrete class.

        /// <summary>
        /// Overlap is a percentage multiplier for lineStride property
        /// The value is 0-1.0(100%)
        /// </summary>
        protected Percent overlap;

        /// <summary>
        /// Step is a absolute distance in x or y direction for the next line
        /// Especially used in TwoPoint line patterns
        /// </summary>
        protected Length pitch;

        /// <summary>
        /// The misspelled name is part of the public property name Lenght, so renaming it changes
        /// the API.
        /// </summary>
        protected Length lenght;

        protected Percent relativeInteractionDiameter;

        public Percent Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }

        public Length Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        public Length Lenght
        {
            get { return lenght; }
            set { lenght = value; }
        }

        public Percent RelativeInteractionDiameter
        {
            get { return relativeInteractionDiameter; }
            set { relativeInteractionDiameter = value; }
        }

        #endregion

        #region IPatternLine Members

        /// <summary>
        /// The x/y start position of the line in m.
        /// </summary>
        public Point<Length> StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        /// <summary>
        /// The x/y end position of the line in m.
        /// </summary>
        public Point<Length> EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }

        /// <summary>
        /// The depth of the pattern in m
        /// </summary>
        public Length Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        public override object Clone()
        {
            // This is a shallow copy. The point fields are copied by value only if Point<Length>
            // is a struct, so AddOffset on a clone would then leave the original untouched.
            return this.MemberwiseClone();
        }

        #endregion

        #region IPattern Members

        /// <summary>
        /// Adds x and y positional offset to this pattern.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
			// Both endpoints are moved by the same amount, so the length and direction of the line
			// stay the same.
			this.startPosition.X += x;
			this.startPosition.Y += y;
			this.endPosition.X += x;
			this.endPosition.Y += y;
        }

        #endregion

        /// <summary>
        /// Converts the instance of a PatternLine to a line string representation.
        /// </summary>
        /// <returns>Line string representation.</returns>
        public override string ToString()
        {
	        // The values are formatted with the current culture's default formatting of each
	        // quantity.
	        return string.Format
	               (
		               "Line(x0={0} y0={1} x1={2} y1={3} d={4})",
		               this.startPosition.X,
		               this.startPosition.Y,
		               this.endPosition.X,
		               this.endPosition.Y,
		               this.depth
	               );
        }
    }
}
