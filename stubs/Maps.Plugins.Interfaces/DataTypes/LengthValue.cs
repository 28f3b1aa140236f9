// Stands in for the Maps host's plug-in length value: a length in metres.
namespace Maps.Plugins.DataTypes
{
    public struct LengthValue
    {
        public LengthValue(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }
    }
}
