// Stands in for the Maps host's event data of a layer being dragged; plug-ins only pass it on.
using System;

namespace Maps.Plugins.DataTypes
{
    public class LayerDraggingEventArgs : EventArgs
    {
    }
}
