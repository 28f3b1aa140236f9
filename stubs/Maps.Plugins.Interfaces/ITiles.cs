// Stands in for the Maps host's plug-in view of the tiles of a tile set.
using System.Collections.Generic;

namespace Maps.Plugins.Interfaces
{
    public interface ITiles : IEnumerable<ITile>
    {
    }
}
