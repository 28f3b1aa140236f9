// Stands in for the Maps host's tile set template interface; plug-ins only pass it on.
namespace Maps.Plugins.Interfaces
{
    public interface ITileSetTemplate
    {
    }
}
