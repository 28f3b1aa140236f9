/*
 * Converts stage positions between the SAL Position type, whose axes may each be present or
 * absent, and the server's Position struct, whose present axes are given by an AxesMask. Going to
 * the server, each present axis is copied field by field and the mask is derived from
 * AvailableAxes. Coming back, the mask decides which fields become Length or Angle values. SAL R,
 * AT and BT pair with server fields r, t and b.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal class PositionHelper
    {
        /// <summary>
        /// Get Server representation of "position", using the given PositioningCoordinateSystem. 
        /// </summary>
        public static Rendario.XT.Instrument.gen.Position GetServerPosition(Position position, PositioningCoordinateSystem positionCoordinate)
        {
            // This overload adds the coordinate system on top of the plain conversion; without it,
            // enSystem stays at its default value.
            Rendario.XT.Instrument.gen.Position serverPosition = GetServerPosition(position);
            serverPosition.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(positionCoordinate);
            return serverPosition;
        }

        /// <summary>
        /// Get Server representation of "position". The returned server object, contains the fields that we have defined
        /// in the given position. E.g. if "position.HasX" returns False, then serverPosition.x will be kept into its default
        /// value.
        /// </summary>
        public static Rendario.XT.Instrument.gen.Position GetServerPosition(Position position)
        {
            var serverPosition = new Rendario.XT.Instrument.gen.Position();
            if (position.HasX)
            {
                serverPosition.x = position.X;
            }
            if (position.HasY)
            {
                serverPosition.y = position.Y;
            }
            if (position.HasZ)
            {
                serverPosition.z = position.Z;
            }
            if (position.HasR)
            {
                serverPosition.r = position.R;
            }
            if (position.HasAT)
            {
                serverPosition.t = position.AT;
            }
            if (position.HasBT)
            {
                serverPosition.b = position.BT;
            }
            // The mask tells which fields are meaningful, since a field left at its default cannot
            // by itself be told apart from a real zero.
            serverPosition.AxesMask = StageAxisHelper.GetServerAxisMask(position.AvailableAxes);

            return serverPosition;
        }

        /// <summary>
        /// Get SAL.Position from a server (microscope platform) Position structure. 
        /// </summary>
        public static Position GetPosition(Rendario.XT.Instrument.gen.Position serverPosition, StageAxisMask writableAxes)
        {
            var position = new Position();

            // Example: a server mask containing X and R yields a Position with only X from
            // serverPosition.x and R from serverPosition.r. The fields y, z, t and b are ignored
            // even if they are non-zero.
            StageAxisMask serverAxes = StageAxisHelper.GetAxisMask(serverPosition.AxesMask);

            if ((serverAxes & StageAxisMask.X) == StageAxisMask.X)
            {
                position.X = new Length(serverPosition.x);
            }
            if ((serverAxes & StageAxisMask.Y) == StageAxisMask.Y)
            {
                position.Y = new Length(serverPosition.y);
            }
            if ((serverAxes & StageAxisMask.Z) == StageAxisMask.Z)
            {
                position.Z = new Length(serverPosition.z);
            }
            if ((serverAxes & StageAxisMask.R) == StageAxisMask.R)
            {
                position.R = new Angle(serverPosition.r);
            }
            if ((serverAxes & StageAxisMask.AT) == StageAxisMask.AT)
            {
                position.AT = new Angle(serverPosition.t);
            }
            if ((serverAxes & StageAxisMask.BT) == StageAxisMask.BT)
            {
                position.BT = new Angle(serverPosition.b);
            }

            return position;
        }
    }
}
