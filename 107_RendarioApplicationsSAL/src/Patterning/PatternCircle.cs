/*
 * Circular pattern shape defined by a centre point, an outer diameter, an inner diameter and a
 * depth, all of which the constructor stores as given. The remaining scan settings are plain
 * properties with no validation or cross-checks between them: fill style, overlap and pitch in
 * both point and radial/tangential form, scan type and direction, area and relative interaction
 * diameter. AddOffset moves only the centre, and ToString reports the geometry.
 */
using System;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternCircle : PatternShape, IPatternCircle
    {
        /// <summary>
        /// Point&lt;Length&gt; is a struct, as its use inside Nullable&lt;Point&lt;...&gt;&gt;
        /// requires, so this field holds its own copy of the coordinates. That is what lets
        /// AddOffset change X and Y in place.
        /// </summary>
        private Point<Length> centerLocation;
        private Length outerDiameter;
        private Length innerDiameter;
        private Length depth;
        /// <summary>
        /// Serpentine is the default fill style. Every other optional setting starts at its type's
        /// default, which is null for the Nullable ones.
        /// </summary>
        private PatternFillStyle fillStyle = PatternFillStyle.Serpentine;
        protected Nullable<Point<Percent>> overlap;
        protected Nullable<Point<Length>> pitch;
        protected Area area;
        protected Percent relativeInteractionDiameter;
        protected Nullable<CircularScanType> scanType;
        protected Nullable<CircularScanDirection> scanDirection;
        /// <summary>
        /// The radial and tangential values are non-nullable, so when unset they hold the type's
        /// default rather than null. Nothing here keeps them consistent with Overlap and Pitch.
        /// </summary>
        protected Percent overlapRadial;
        protected Percent overlapTangential;
        protected Length pitchRadial;
        protected Length pitchTangential;

        public Percent RelativeInteractionDiameter
        {
            get
            {
                return this.relativeInteractionDiameter;
            }
            set
            {
                this.relativeInteractionDiameter = value;
            }
        }

        public Area Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;
            }
        }

        /// <summary>
        /// The getter returns a copy of the struct. To move the pattern, assign a whole new point
        /// through the setter or call AddOffset.
        /// </summary>
        public Point<Length> CenterLocation
        {
            get
            {
                return this.centerLocation;
            }
            set
            {
                this.centerLocation = value;
            }
        }

        public Nullable<CircularScanType> ScanType
        {
            get
            {
                return this.scanType;
            }
            set
            {
                this.scanType = value;
            }
        }

        public Nullable<CircularScanDirection> ScanDirection
        {
            get
            {
                return this.scanDirection;
            }
            set
            {
                this.scanDirection = value;
            }
        }

        public Length OuterDiameter
        {
            get
            {
                return this.outerDiameter;
            }
            set
            {
                this.outerDiameter = value;
            }
        }

        public Length InnerDiameter
        {
            get
            {
                return this.innerDiameter;
            }
            set
            {
                this.innerDiameter = value;
            }
        }

        public Length Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }

        public PatternFillStyle FillStyle
        {
            get
            {
                return this.fillStyle;
            }
            set
            {
                this.fillStyle = value;
            }
        }

        public Nullable<Point<Percent>> Overlap
        {
            get
            {
                return this.overlap;
            }
            set
            {
                this.overlap = value;
            }
        }

        public Nullable<Point<Length>> Pitch
        {
            get
            {
                return this.pitch;
            }
            set
            {
                this.pitch = value;
            }
        }

        public Percent OverlapRadial
        {
            get
            {
                return this.overlapRadial;
            }
            set
            {
                this.overlapRadial = value;
            }
        }

        public Percent OverlapTangential
        {
            get
            {
                return this.overlapTangential;
            }
            set
            {
                this.overlapTangential = value;
            }
        }

        public Length PitchRadial
        {
            get
            {
                return this.pitchRadial;
            }
            set
            {
                this.pitchRadial = value;
            }
        }

        public Length PitchTangential
        {
            get
            {
                return this.pitchTangential;
            }
            set
            {
                this.pitchTangential = value;
            }
        }

        /// <summary>
        /// Nothing checks that the inner diameter is smaller than the outer one or that any value
        /// is positive.
        /// </summary>
        public PatternCircle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Length outerDiameter, Length innerDiameter, Length depth)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.centerLocation = centerLocation;
            this.outerDiameter = outerDiameter;
            this.innerDiameter = innerDiameter;
            this.depth = depth;
        }

        /// <summary>
        /// The centre and the other struct fields are copied, so offsetting the clone leaves the
        /// original where it is. Reference-typed members inherited from Pattern are shared.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            // Example: a centre at (10, 20) offset by (5, -3) ends at (15, 17), and the diameters
            // and depth are unchanged.
            this.centerLocation.X += x;
            this.centerLocation.Y += y;
        }

        public override string ToString()
        {
            // Lists the inner diameter before the outer one, the reverse of the constructor's
            // argument order.
            return string.Format("Circle(x={0} y={1} innerDia={2} outerDia={3} depth={4})", this.centerLocation.X, this.centerLocation.Y, this.innerDiameter, this.outerDiameter, this.depth);
        }
    }
}
