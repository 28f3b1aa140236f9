// Stands in for the Maps host's length conversions between the plug-in LengthValue, the quantities library's
// Length (the host's own type) and Rendario.Types' Length (the base type). A zero length converts to
// the base type's shared Length.Empty.
using Maps.Plugins.DataTypes;
using BaseLength = Rendario.Types.Length;
using LinearUnit = Rendario.Types.LinearUnit;
using RendarioLength = Rendario.Common.Quantities.Length;

namespace Maps.Common.Extensions
{
    public static class LengthExtensions
    {
        public static LengthValue ToPluginType(this RendarioLength length) => new LengthValue(length?.Value ?? 0.0);

        public static LengthValue ToPluginType(this BaseLength length) => new LengthValue(length?.RawValue ?? 0.0);

        public static RendarioLength ToRendarioType(this LengthValue length) => new RendarioLength(length.Meters);

        public static BaseLength ToBaseType(this LengthValue length) => ToBase(length.Meters);

        public static BaseLength ToBaseType(this RendarioLength length) => length == null ? null : ToBase(length.Value);

        private static BaseLength ToBase(double meters) => meters == 0.0 ? BaseLength.Empty : new BaseLength(meters, LinearUnit.Meters);
    }
}
