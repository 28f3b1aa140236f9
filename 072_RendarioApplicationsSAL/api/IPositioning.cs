// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>Implemented by PositioningFunctionGroupBase.</summary>
    public interface IPositioning
    {
        Limits<Position> RawStagePositionLimits { get; }
        Position ConvertCoordinate(Rendario.Common.Metadata.BeamType beam, PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert);
        void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs);
        Position GetPosition(PositioningCoordinateSystem cs);
        void TiltEucentric(Rendario.Common.Quantities.Angle tiltAngle, PositioningMoveMode positioningMoveMode);
        void RotateCompucentric(Rendario.Common.Quantities.Angle rotationAngle, PositioningMoveMode positioningMoveMode);
    }
}
