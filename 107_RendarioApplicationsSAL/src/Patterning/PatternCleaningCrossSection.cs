using System;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Cleaning Cross Section pattern is a subset of the Rectangular pattern which adds the LastLineMultiplier property.
    /// </summary>
    internal class PatternCleaningCrossSection : RectangularPattern, IPatternCleaningCrossSection
    {
        /// <summary>
        /// Gets or sets the factor by which the last line of the CCS will be repeated for a longer dwell
        /// </summary>
        /// <value>The last line multiplier.</value>
        public Nullable<double> LastLineMultiplier
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the bitmap pattern, the depth is passed through from the caller.
        /// </summary>
        public PatternCleaningCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        public override object Clone()
        {
            // Shallow copy, as with the other shapes. LastLineMultiplier is copied by value.
            return this.MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            this.centerLocation.X += x;
            this.centerLocation.Y += y;
        }

        public override string ToString()
        {
            // The output carries no LastLineMultiplier, so two sections that differ only in it
            // print the same.
            return string.Format("CleaningCrossSection(x={0} y={1} w={2} h={3} d={4})", this.centerLocation.X, this.centerLocation.Y, this.size.Width, this.size.Height, this.depth);
        }
    }
}
