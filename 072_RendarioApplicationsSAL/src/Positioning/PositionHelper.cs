using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Used to turn a <see cref="Position"/> into a <see cref="Rendario.XT.Instrument.gen.Position"/> and vice-versa.
    /// </summary>
    internal class PositionHelper
    {
        /// <summary>
        /// Utility method for converting POD's <see cref="Position"/> to the server's <see cref="Rendario.XT.Instrument.gen.Position"/>
        /// and initializes its coordinate-system to the one specified in the parameter: <paramref name="positionCoordinate"/>.
        /// </summary>
        public static Rendario.XT.Instrument.gen.Position GetServerPosition(Position position,
                                                                PositioningCoordinateSystem positionCoordinate)
        {
            // The result's coordinate system is always set from the argument, overwriting what the
            // one-argument overload leaves.
            Rendario.XT.Instrument.gen.Position serverStagePosition = GetServerPosition(position);
            serverStagePosition.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(positionCoordinate);
            return serverStagePosition;
        }

        /// <summary>
        /// Utility method for converting POD's <see cref="Position"/> to the server's <see cref="Rendario.XT.Instrument.gen.Position"/>.
        /// </summary>
        public static Rendario.XT.Instrument.gen.Position GetServerPosition(Position position)
        {
            Rendario.XT.Instrument.gen.Position serverStagePosition = new Rendario.XT.Instrument.gen.Position();

            // Axes the Position does not have stay at the struct defaults; AxesMask tells the
            // server which ones count.
            if (position.HasX) serverStagePosition.x = (double)position.X;
            if (position.HasY) serverStagePosition.y = (double)position.Y;
            if (position.HasZ) serverStagePosition.z = (double)position.Z;
            if (position.HasR) serverStagePosition.r = (double)position.R;
            if (position.HasAT) serverStagePosition.t = (double)position.AT;
            if (position.HasBT) serverStagePosition.b = (double)position.BT;

            serverStagePosition.AxesMask = StageAxisHelper.GetServerAxisMask(position.AvailableAxes);
            
            return serverStagePosition;
        }

        /// <summary>
        /// Utility method for converting the server's <see cref="Rendario.XT.Instrument.gen.Position"/> to POD's <see cref="Position"/>.
        /// </summary>
        public static Position GetPosition(Rendario.XT.Instrument.gen.Position serverPosition, StageAxisMask writableAxes)
        {
            Position position = new Position();

            // Only axes present in the server mask are copied; the others stay unset. The
            // writableAxes argument is not read.
            StageAxisMask availableAxes = StageAxisHelper.GetAxisMask(serverPosition.AxesMask);

            if ((availableAxes & StageAxisMask.X) == StageAxisMask.X)
                position.X = new Length(serverPosition.x);

            if ((availableAxes & StageAxisMask.Y) == StageAxisMask.Y)      
                position.Y = new Length(serverPosition.y);
            
            if ((availableAxes & StageAxisMask.Z) == StageAxisMask.Z)           
                position.Z = new Length(serverPosition.z);
            
            if ((availableAxes & StageAxisMask.R) == StageAxisMask.R)
                position.R = new Angle(serverPosition.r);
            
            if ((availableAxes & StageAxisMask.AT) == StageAxisMask.AT)
                position.AT = new Angle(serverPosition.t);

            if ((availableAxes & StageAxisMask.BT) == StageAxisMask.BT)
                position.BT = new Angle(serverPosition.b);

            return position;
        }
    }
}
