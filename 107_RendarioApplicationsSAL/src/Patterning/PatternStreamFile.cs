/*
 * Holds a pattern read from a file: the file name, a center position and a rotation, plus a total
 * time set by callers. AddOffset moves the position. ToString prints the position both as separate
 * coordinates and as the whole point.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;

	/// <summary>
    /// Contains the data and properties for patterning an image.
    /// </summary>
    internal class PatternStreamFile : Pattern, IPatternStreamFile
    {
        private string filename;
        private Point<Length> position;

		/// <summary>
		/// Set only through TotalTime. The constructor leaves it at its default.
		/// </summary>
		protected Time totalTime;

        public PatternStreamFile(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> position, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.filename = filename;
            this.position = position;
            this.rotation = rotation;
        }

        #region IPatternStreamFile Members

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// Exposes the position field under the name CenterLocation. The constructor's position
        /// argument and this property are the same value.
        /// </summary>
        public Point<Length> CenterLocation
        {
            get { return position; }
            set { position = value; }
        }

		public Time TotalTime
		{
			get { return this.totalTime; }
			set { this.totalTime = value; }
		}

        #endregion

        /// <summary>
        /// A shallow copy. The position is a value type, so offsetting the clone does not move the
        /// original, while the file name string is shared.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Adds x and y positional offset.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
			this.position.X += x;
			this.position.Y += y;
        }

        /// <summary>
        /// Converts the instance of a PatternStreamFile to a rectangle string representation.
        /// </summary>
        /// <returns>Rectangle string representation.</returns>
        public override string ToString()
        {
	        return string.Format
	               (
		               "Rectangle(x={0} y={1} filename={2} position={3} rotation={4})",
		               this.position.X,
		               this.position.Y,
		               this.filename,
		               this.position,
		               this.rotation
	               );
        }
    }
}
