using System;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// This is a rectangular pattern that uses a user-defined bitmap to determine at each
    /// point within the shape whether to use scan parameters from withing the set of rectangular
    /// pattern parameters or from a set of spot parameters.
    /// </summary>
    internal class PatternBitmap : RectangularPattern, IPatternBitmap
    {
        private string filename;
        public string Filename
        {
            get
            {
                return this.filename;
            }
            set
            {
                this.filename = value;
            }
        }

        /// <summary>
        /// TRUE if the size of patern should resize to the aspect ratio of the bitmap.
        /// If set to FALSE the size of the pattern should be as defined in the *.xml file by user.
        /// </summary>
        private Nullable<bool> fixedAspectRatio;
        public Nullable<bool> FixedAspectRatio
        {
            get
            {
                return this.fixedAspectRatio;
            }
            set
            {
                this.fixedAspectRatio = value;
            }
        }

        public PatternBitmap(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, string filename, Size<Length> size, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, new Length(0.0), rotation)
        {
            this.filename = filename;
        }

        public override object Clone()
        {
            // A shallow copy: reference-typed members, such as the application and its manager,
            // stay shared with the original.
            return this.MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            // centerLocation is the inherited field, so the offset moves the centre the base class
            // reports.
            this.centerLocation.X += x;
            this.centerLocation.Y += y;
        }

        public override string ToString()
        {
            // The label reads "Rectangle" but the text includes the file name, which tells bitmap
            // patterns apart in output.
            return string.Format("Rectangle(x={0} y={1} filename={2} rotation={3})", this.CenterLocation.X, this.CenterLocation.Y, this.filename, this.rotation);
        }
    }
}
