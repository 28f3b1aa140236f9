// Stands in for the Maps host's tile acquisition order; plug-ins only pass it on.
namespace Maps.Plugins.DataTypes
{
    public enum TileAcquisitionOrder
    {
    }
}
