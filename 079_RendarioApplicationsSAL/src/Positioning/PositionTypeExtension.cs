/*
 * Converts an instrument-level position record into the application's Position type. It turns each
 * raw number into a typed quantity without changing its value.
 */
using Rendario.Common.Quantities;
using XT = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    public static class PositionTypeExtension
    {


        public static Position ConvertFromXtPosition(XT.Position xTPosition)
        {
            Position convertedPosition;
            // x, y and z become Lengths in the base unit, and r, t and b become Angles in degrees.
            // t maps to AT and b maps to BT.
            convertedPosition = new Position
            {
                X = new Length(xTPosition.x, Common.Types.SIPrefix.None),
                Y = new Length(xTPosition.y, Common.Types.SIPrefix.None),
                Z = new Length(xTPosition.z, Common.Types.SIPrefix.None),
                R = new Angle(xTPosition.r, AngleUnit.Degree),
                AT = new Angle(xTPosition.t, AngleUnit.Degree),
                BT = new Angle(xTPosition.b, AngleUnit.Degree)
            };
            return convertedPosition;
        }
    }
}
