// Stands in for the Maps host's channel histogram: its intensity bounds.
namespace Maps.Plugins.Interfaces.Services
{
    public interface IHistogram
    {
        ushort MinPixelIntensity { get; set; }

        ushort MaxPixelIntensity { get; set; }
    }
}
