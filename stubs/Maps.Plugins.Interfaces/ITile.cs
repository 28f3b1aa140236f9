// Stands in for the Maps host's plug-in view of one tile of a tile set.
namespace Maps.Plugins.Interfaces
{
    public interface ITile
    {
        uint Column { get; }

        uint Row { get; }

        bool Queued { get; set; }
    }
}
