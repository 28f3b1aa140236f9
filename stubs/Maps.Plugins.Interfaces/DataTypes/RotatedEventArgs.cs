// Stands in for the Maps host's event data of a layer rotation change.
using System;

namespace Maps.Plugins.DataTypes
{
    public class RotatedEventArgs : EventArgs
    {
        public RotatedEventArgs(AngleValue angle)
        {
            Angle = angle;
        }

        public AngleValue Angle { get; }
    }
}
