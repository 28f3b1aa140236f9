// Stands in for the Maps host's tile set mask shape.
namespace Maps.Plugins.DataTypes
{
    public enum MaskShape
    {
        None,
        Grid,
    }
}
