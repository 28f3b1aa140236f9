// Stands in for the Maps host's conversions between the plug-in PositionValue and SAL's stage Position;
// an axis that the SAL position does not hold converts to zero.
using Maps.Plugins.DataTypes;
using Rendario.Applications.SAL;

namespace Maps.Common.Extensions
{
    public static class PositionExtensions
    {
        public static PositionValue ToPluginType(this Position position) =>
            new PositionValue(position.X.ToPluginType(), position.Y.ToPluginType(), position.Z.ToPluginType(), position.R.ToPluginType(), position.AT.ToPluginType());

        public static Position ToSal(this PositionValue position) =>
            new Position(position.X.ToRendarioType(), position.Y.ToRendarioType(), position.Z.ToRendarioType(), position.Rotation.ToRendarioType(), position.Tilt.ToRendarioType());
    }
}
