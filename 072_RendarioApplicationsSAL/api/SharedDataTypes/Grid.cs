// Data type of the microscope access layer that no part holds: one grid of a grid holder, as the grid holder builds it
// from the object model's grid information: its identifier, its position in its coordinate system and its angle
// relative to the holder.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    using Rendario.Common.Quantities;

    public class Grid : IGrid
    {
        public Grid(string id, Position position, PositioningCoordinateSystem coordinateSystem, Angle relativeAngle)
        {
            Id = id;
            Position = position;
            CoordinateSystem = coordinateSystem;
            RelativeAngle = relativeAngle;
        }

        public string Id { get; }

        public Position Position { get; }

        public PositioningCoordinateSystem CoordinateSystem { get; }

        public Angle RelativeAngle { get; }
    }
}
