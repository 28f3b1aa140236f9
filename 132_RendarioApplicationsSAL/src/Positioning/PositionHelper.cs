/*
 * Converts positions between the SAL Position type and the server xTInstrument.Position in both
 * directions, carrying only the axes each side marks as present. GetServerPosition copies each set
 * axis and records the axes in the server AxesMask; GetPosition reads that AxesMask back and sets
 * only the flagged axes. IonBeamPositioning.ConvertCoordinate wraps a server coordinate conversion
 * between these two calls.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Common.Quantities;

    /// <summary>
    /// Provides helper functions to convert between server position and SAL position.
    /// </summary>
    internal class PositionHelper
    {
        /// <summary>
        /// Positions to positions.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="positionCoordinate">The position coordinate.</param>
        /// <returns>The new generated positon</returns>
        public static xTInstrument.Position GetServerPosition(
                        Position position,
                        PositioningCoordinateSystem positionCoordinate)
        {
            // The overload without a coordinate system fills the axes and the mask; this one only
            // adds the server coordinate system enum to that result.
            var serverPosition = GetServerPosition(position);
            serverPosition.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(positionCoordinate);
            return serverPosition;
        }

        /// <summary>
        /// Positions to positions.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The new generated positon</returns>
        public static xTInstrument.Position GetServerPosition(Position position)
        {
            // Fields for axes the input lacks are not assigned here; the server learns which
            // fields count only through AxesMask.
            xTInstrument.Position serverPosition = new xTInstrument.Position();

            if (position.HasX)
            {
                serverPosition.x = (double)position.X;
            }

            if (position.HasY)
            {
                serverPosition.y = (double)position.Y;
            }

            if (position.HasZ)
            {
                serverPosition.z = (double)position.Z;
            }

            if (position.HasR)
            {
                serverPosition.r = (double)position.R;
            }

            // AT maps to the server t field and BT to the b field.
            if (position.HasAT)
            {
                serverPosition.t = (double)position.AT;
            }

            if (position.HasBT)
            {
                serverPosition.b = (double)position.BT;
            }

            // The server mask is built from AvailableAxes of the input, separately from the Has
            // checks above.
            serverPosition.AxesMask = StageAxisHelper.GetServerAxisMask(position.AvailableAxes);

            return serverPosition;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="serverPosition">The server position.</param>
        /// <param name="writableAxes">Stage axes writable from SAL</param>
        /// <returns>The new generated <see cref="Position" />.</returns>
        public static Position GetPosition(xTInstrument.Position serverPosition, StageAxisMask writableAxes)
        {
            Position position = new Position();

            // Only axes flagged in the server AxesMask are copied: for a mask with X and Y set,
            // the result has just X and Y, and the server z, r, t and b fields are ignored.
            var availableAxes = StageAxisHelper.GetAxisMask(serverPosition.AxesMask);

            if ((availableAxes & StageAxisMask.X) == StageAxisMask.X)
            {
                position.X = new Length(serverPosition.x);
            }

            if ((availableAxes & StageAxisMask.Y) == StageAxisMask.Y)
            {
                position.Y = new Length(serverPosition.y);
            }

            if ((availableAxes & StageAxisMask.Z) == StageAxisMask.Z)
            {
                position.Z = new Length(serverPosition.z);
            }

            if ((availableAxes & StageAxisMask.R) == StageAxisMask.R)
            {
                position.R = new Angle(serverPosition.r);
            }

            if ((availableAxes & StageAxisMask.AT) == StageAxisMask.AT)
            {
                // Server t becomes AT and b becomes BT, the reverse of the mapping in
                // GetServerPosition.
                position.AT = new Angle(serverPosition.t);
            }

            if ((availableAxes & StageAxisMask.BT) == StageAxisMask.BT)
            {
                position.BT = new Angle(serverPosition.b);
            }

            return position;
        }
    }
}
