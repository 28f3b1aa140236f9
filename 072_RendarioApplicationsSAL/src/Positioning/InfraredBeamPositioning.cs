/*
 * Infrared-beam counterpart of the electron-beam class. It offers the same BeamPositioning
 * overrides, each forwarded to an OMObjectInfraredBeamPositioning built from the given object
 * name. Settings and the shared OMObjectDBPositioning go to the base class. The inherited
 * writableAxes is filled from the inherited writableAxesModelName and used whenever a converted
 * server position is turned back into a client position.
 */
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    internal class InfraredBeamPositioning : BeamPositioning
    {
        private readonly OMObjectInfraredBeamPositioning objectInfraredBeamPositioning;

        public InfraredBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, OMObjectDBPositioning objectModelPositioning, string objectModelObjectName)
            : base(positioningSettings, objectModelPositioning)
        {
            // Every override below forwards to this object.
            this.objectInfraredBeamPositioning = new OMObjectInfraredBeamPositioning(sessionInfo, objectModelObjectName);

            // get the full object model name e.G. Instrument.Positioning
            this.writableAxes = new StageAxesParameter(sessionInfo, this.writableAxesModelName);

        }

        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            // Support checks and reads are left entirely to the infrared object model object.
            return objectInfraredBeamPositioning.GetPosition(cs);
        }

        public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            return objectInfraredBeamPositioning.IsCoordinateSystemSupported(cs);

        }

        public override void LinkZPosToFreeWorkingDistance()
        {
            objectInfraredBeamPositioning.LinkZPosToFreeWorkingDistance();
        }

        public override void UnlinkZPosToFreeWorkingDistance()
        {
            objectInfraredBeamPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        public override void ResetBeamShift(bool compensate)
        {
            objectInfraredBeamPositioning.ResetBeamShift(compensate);
        }

        public override Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
        {
            // The position is put into server form tagged with fromCoordinate and converted into
            // toCoordinate. The result is mapped back with the current writable-axes mask, so that
            // mask is read at the moment of the call.
            var convertedPosition = objectInfraredBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate));
            return PositionHelper.GetPosition(convertedPosition, writableAxes.ActualValue);
        }

        public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            // The Angle is reduced to a plain double through its explicit conversion before
            // forwarding.
            objectInfraredBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
        }

        protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
        {
            // Each move argument, including the cap probe flag, reaches the infrared object
            // unchanged, and its axis mask is returned as is.
            return objectInfraredBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
        }

        public override void MoveWithinImage(Point position)
        {

            // Copies only X and Y from the WPF Point into the server ImagePos.
            var imagePosition = new ImagePos { x = position.X, y = position.Y };
            objectInfraredBeamPositioning.MoveWithinImage(imagePosition);
        }

    }
}
