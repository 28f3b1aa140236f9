// Stands in for the Maps host's event data of a finished layer drag: how far it moved and turned.
using System;

namespace Maps.Plugins.DataTypes
{
    public class LayerDraggedEventArgs : EventArgs
    {
        public LayerDraggedEventArgs(LengthValue xDelta, LengthValue yDelta, AngleValue rDelta)
        {
            XDelta = xDelta;
            YDelta = yDelta;
            RDelta = rDelta;
        }

        public LengthValue XDelta { get; }

        public LengthValue YDelta { get; }

        public AngleValue RDelta { get; }
    }
}
