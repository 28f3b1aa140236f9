// Stands in for the Maps host's channel definition of a tile layer: its id and display intensity range.
using System;
using Maps.Plugins.Interfaces;

namespace Rendario.Applications.Perseus.Project
{
    public class ChannelDefinition : IChannelDefinition
    {
        public Guid Guid { get; } = Guid.NewGuid();

        public ushort UserMinPixelIntensity { get; set; }

        public ushort UserMaxPixelIntensity { get; set; } = ushort.MaxValue;
    }
}
