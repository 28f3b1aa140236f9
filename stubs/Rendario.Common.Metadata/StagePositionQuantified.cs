// Stand-in for StagePositionQuantified of the outside Rendario.Common.Metadata library: a stage position in the metadata.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class StagePositionQuantified
    {
        public StagePositionQuantified()
        {
        }

        public StagePositionQuantified(Length x, Length y, Length z, Angle rotation, TiltQuantified tilt)
        {
            X = x;
            Y = y;
            Z = z;
            Rotation = rotation;
            Tilt = tilt;
        }

        public Length X { get; set; }

        public Length Y { get; set; }

        public Length Z { get; set; }

        public Angle Rotation { get; set; }

        public TiltQuantified? Tilt { get; set; }
    }
}
