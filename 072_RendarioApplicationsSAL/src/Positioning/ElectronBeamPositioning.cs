/*
 * Electron-beam variant of BeamPositioning that forwards every positioning operation to an
 * OMObjectElectronBeamPositioning created for the given object name. The base class receives the
 * settings and the shared OMObjectDBPositioning. This class fills the inherited writableAxes from
 * the inherited writableAxesModelName and uses it when converting results back into client
 * positions. Only ConvertCoordinate and MoveWithinImage reshape their data before forwarding.
 */
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    internal class ElectronBeamPositioning : BeamPositioning
    {
        private readonly OMObjectElectronBeamPositioning objectElectronBeamPositioning;

        public ElectronBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, OMObjectDBPositioning objectModelPositioning, string objectModelObjectName)
            : base(positioningSettings, objectModelPositioning)
        {
            // The forwarding target for every override below.
            this.objectElectronBeamPositioning = new OMObjectElectronBeamPositioning(sessionInfo, objectModelObjectName);

            // get the full object model name e.G. Instrument.Positioning
            this.writableAxes = new StageAxesParameter(sessionInfo, this.writableAxesModelName);

            
        }

        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            return objectElectronBeamPositioning.GetPosition(cs);
        }

        public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            return objectElectronBeamPositioning.IsCoordinateSystemSupported(cs);

        }

        public override void LinkZPosToFreeWorkingDistance()
        {
            objectElectronBeamPositioning.LinkZPosToFreeWorkingDistance();
        }

        public override void UnlinkZPosToFreeWorkingDistance()
        {
            objectElectronBeamPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        public override Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
        {
            // The input is converted to server form tagged with fromCoordinate, the server
            // converts it into toCoordinate, which is passed as a client value, and the result is
            // turned back into a client position together with the current writable-axes mask.
            Rendario.XT.Instrument.gen.Position convertedPosition = objectElectronBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate));
            return PositionHelper.GetPosition(convertedPosition, writableAxes.ActualValue);
        }

        public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            // The Angle reaches the server as a plain double through its explicit conversion.
            objectElectronBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
        }

        protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
        {
            // Every move argument, including the cap probe flag, is passed on unchanged, and the
            // resulting axis mask is returned as is.
            return objectElectronBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
        }

        public override void MoveWithinImage(Point position)
        {

            // Only the X and Y of the WPF Point are copied into the server ImagePos.
            var imagePosition = new ImagePos { x = position.X, y = position.Y };
            objectElectronBeamPositioning.MoveWithinImage(imagePosition);
        }

        public override void ResetBeamShift(bool compensate)
        {
            // The compensate flag is forwarded without change.
            objectElectronBeamPositioning.ResetBeamShift(compensate);
        }
    }
}
