// Stands in for the Maps host's event data raised before a layer drag step; plug-ins only pass it on.
using System;

namespace Maps.Plugins.DataTypes
{
    public class PreviewLayerDraggingEventArgs : EventArgs
    {
    }
}
