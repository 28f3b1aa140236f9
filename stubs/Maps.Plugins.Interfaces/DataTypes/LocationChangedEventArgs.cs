// Stands in for the Maps host's event data of a layer origin change.
using System;

namespace Maps.Plugins.DataTypes
{
    public class LocationChangedEventArgs : EventArgs
    {
        public LocationChangedEventArgs(PositionValue location)
        {
            Location = location;
        }

        public PositionValue Location { get; }
    }
}
