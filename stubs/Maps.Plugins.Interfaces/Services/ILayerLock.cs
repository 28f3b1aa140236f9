// Stands in for the Maps host's lock of one layer.
namespace Maps.Plugins.Interfaces.Services
{
    public interface ILayerLock
    {
        bool IsLocked { get; }
    }
}
