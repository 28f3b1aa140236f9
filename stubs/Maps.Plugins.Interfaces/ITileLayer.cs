// Stands in for the Maps host's tile set (tile layer) interface; plug-ins only pass it on.
namespace Maps.Plugins.Interfaces
{
    public interface ITileLayer
    {
    }
}
