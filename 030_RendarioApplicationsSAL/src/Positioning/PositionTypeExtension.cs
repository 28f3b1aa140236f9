using Rendario.Applications.SAL;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Extends the type <see cref="Position"/> to support conversion from type <see cref="Rendario.XT.Instrument.gen.Position"/>.
    /// </summary>
    public static class PositionTypeExtension
    {
        /// <summary>
        /// Converts from types <see cref="Rendario.XT.Instrument.gen.Position"/> to <see cref="Position"/>.
        /// </summary>
        /// <param name="xTPosition">Original XT position.</param>
        /// <returns><see cref="Position"/> - a converted position.</returns>
        public static Position ConvertFromXtPosition(Rendario.XT.Instrument.gen.Position xTPosition)
        {
            // Lengths are taken as plain base units with no prefix and angles as radians; the XT t
            // value becomes AT and b becomes BT.
            Position position =
                new Position()
                    {
                        X = new Length(xTPosition.x, SIPrefix.None),
                        Y = new Length(xTPosition.y, SIPrefix.None),
                        Z = new Length(xTPosition.z, SIPrefix.None),
                        R = new Angle(xTPosition.r, AngleUnit.Radian),
                        AT = new Angle(xTPosition.t, AngleUnit.Radian),
                        BT = new Angle(xTPosition.b, AngleUnit.Radian)
                    };
            return position;
        }
    }
}
