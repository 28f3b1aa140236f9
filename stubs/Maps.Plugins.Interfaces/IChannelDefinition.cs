// Stands in for the Maps host's plug-in view of a tile set channel: its id and display intensity range.
using System;

namespace Maps.Plugins.Interfaces
{
    public interface IChannelDefinition
    {
        Guid Guid { get; }

        ushort UserMinPixelIntensity { get; set; }

        ushort UserMaxPixelIntensity { get; set; }
    }
}
