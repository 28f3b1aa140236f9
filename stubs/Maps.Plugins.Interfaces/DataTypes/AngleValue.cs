// Stands in for the Maps host's plug-in angle value: an angle in degrees.
namespace Maps.Plugins.DataTypes
{
    public struct AngleValue
    {
        public AngleValue(double degrees)
        {
            Degrees = degrees;
        }

        public double Degrees { get; }
    }
}
