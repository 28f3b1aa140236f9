// Stands in for the Maps host's plug-in stage position value: X, Y, Z, rotation and tilt.
namespace Maps.Plugins.DataTypes
{
    public struct PositionValue
    {
        public PositionValue(LengthValue x, LengthValue y, LengthValue z, AngleValue rotation, AngleValue tilt)
        {
            X = x;
            Y = y;
            Z = z;
            Rotation = rotation;
            Tilt = tilt;
        }

        public LengthValue X { get; }

        public LengthValue Y { get; }

        public LengthValue Z { get; }

        public AngleValue Rotation { get; }

        public AngleValue Tilt { get; }
    }
}
