// Stands in for the Maps host's angle conversions between the plug-in AngleValue (degrees), the quantities
// library's Angle (radians) and Rendario.Types' Angle (the base type, degrees). A zero angle converts to
// the base type's shared Angle.Empty.
using Maps.Plugins.DataTypes;
using BaseAngle = Rendario.Types.Angle;
using BaseAngleUnit = Rendario.Types.AngleUnit;
using RendarioAngle = Rendario.Common.Quantities.Angle;
using RendarioAngleUnit = Rendario.Common.Quantities.AngleUnit;

namespace Maps.Common.Extensions
{
    public static class AngleExtensions
    {
        public static AngleValue ToPluginType(this RendarioAngle angle) => new AngleValue(angle?.GetValue(RendarioAngleUnit.Degree) ?? 0.0);

        public static RendarioAngle ToRendarioType(this AngleValue angle) => new RendarioAngle(angle.Degrees, RendarioAngleUnit.Degree);

        public static BaseAngle ToBaseType(this AngleValue angle) => angle.Degrees == 0.0 ? BaseAngle.Empty : new BaseAngle(angle.Degrees, BaseAngleUnit.Degrees);
    }
}
