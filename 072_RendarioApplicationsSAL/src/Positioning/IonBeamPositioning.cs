using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System.Windows;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    ///     Integrates the IonBeam positioning features from the vendor API.
    /// </summary>
    internal class IonBeamPositioning : BeamPositioning
    {
        /// <summary>
        /// Each instance wraps one of these two objects; singleFIBSystem, fixed in the constructor,
        /// picks which one every member forwards to.
        /// </summary>
        private readonly OMObjectIonBeamPositioning objectIonBeamPositioning;
        private readonly OMObjectElectronBeamPositioning objectSingleFIBsystemBeamPositioning;
        /// <summary>
        /// Set once in the constructor and never changed after, so the choice of wrapper holds for
        /// the object's whole lifetime.
        /// </summary>
        private readonly bool singleFIBSystem = false;

        /// <summary>
        ///     The constructor.
        /// </summary>
        public IonBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings,
                                  OMObjectDBPositioning objectModelPositioning, string objectModelObjectName)
            : base(positioningSettings, objectModelPositioning)
        {
            objectIonBeamPositioning = new OMObjectIonBeamPositioning(sessionInfo, objectModelObjectName);
            // writableAxes is read again on every ConvertCoordinate call, to map the returned
            // server position back into a Position.
            writableAxes = new StageAxesParameter(sessionInfo, writableAxesModelName);
            try
            {
                // This probe read decides the system type: if the ion beam object cannot report a
                // raw position, the constructor switches to the electron beam wrapper with the
                // same object name.
                Length x = objectIonBeamPositioning.GetPosition(PositioningCoordinateSystem.Raw).X; //This is throw an exception in Single FIB system.
            }
            catch
            {
                // The catch takes any exception, not only COM errors, so every failure of the
                // probe read selects the single FIB path.
                singleFIBSystem = true;
                // Only created on the fallback path; on a dual-beam system this field stays null
                // and no member touches it.
                objectSingleFIBsystemBeamPositioning = new OMObjectElectronBeamPositioning(sessionInfo, objectModelObjectName);
            }
        }

        /// <summary>
        ///     Gets a <see cref="Position" />.
        /// </summary>
        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            // Every override below branches on the same flag, so a new member has to cover both
            // wrappers in the same way.
            if(!singleFIBSystem)
                return objectIonBeamPositioning.GetPosition(cs);
            else
                return objectSingleFIBsystemBeamPositioning.GetPosition(cs);                
        }

        /// <summary>
        ///     Checks if the positioning module organize the <see cref="Position" /> it returns as a
        ///     <see cref="PositioningCoordinateSystem" />.
        /// </summary>
        public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            if (!singleFIBSystem)
                return objectIonBeamPositioning.IsCoordinateSystemSupported(cs);
            else
                return objectSingleFIBsystemBeamPositioning.IsCoordinateSystemSupported(cs);
        }

        /// <summary>
        ///     This method couples the beam between the free-working distance and the distance between pole piece and sample.
        /// </summary>
        public override void LinkZPosToFreeWorkingDistance()
        {
            if (singleFIBSystem)
                objectSingleFIBsystemBeamPositioning.LinkZPosToFreeWorkingDistance();
            else
                objectIonBeamPositioning.LinkZPosToFreeWorkingDistance();
        }

        /// <summary>
        ///     This method decouples the beam between the free-working distance and the distance between pole piece and sample.
        /// </summary>
        public override void UnlinkZPosToFreeWorkingDistance()
        {
            if(singleFIBSystem)
                objectSingleFIBsystemBeamPositioning.UnlinkZPosToFreeWorkingDistance();
            else
                objectIonBeamPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        /// <summary>
        ///     This method resets the current beam shift settings.
        /// </summary>
        public override void ResetBeamShift(bool compensate)
        {
            if(singleFIBSystem)
                objectSingleFIBsystemBeamPositioning.ResetBeamShift(compensate);
            else
                objectIonBeamPositioning.ResetBeamShift(compensate);
        }

        /// <summary>
        ///     This method converts the position from a given coordinate system to another. The input coordinates are expected in
        ///     raw coordinates unless otherwise specified (via second overload of this method).
        /// </summary>
        /// <param name="toCoordinate">The target coordinate system.</param>
        /// <param name="positionToConvert">Position we want to convert. Note: Only x and y coordinates are used here.</param>
        /// <param name="fromCoordinate">Coordinate system in which <paramref name="positionToConvert" /> is currently provided.</param>
        public override Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
        {
            // The input is stamped with fromCoordinate before the server converts it to
            // toCoordinate. The result is then rebuilt with only the axes the server marks as
            // present.
            return (singleFIBSystem?PositionHelper.GetPosition(objectSingleFIBsystemBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate)), writableAxes.ActualValue):PositionHelper.GetPosition(objectIonBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate)), this.writableAxes.ActualValue));
        }

        /// <summary>
        ///     This method performs a rotation. This Rotation is a compucentric movement. In the StageRaw coordinate system: the x
        ///     and y axes define the rotation center;
        ///     in the StageSafe coordinate system: the x and y axes define the rotation center with the elimination of the x tilt
        ///     for all absolute positions.
        /// </summary>
        public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            // The Angle is cast to a plain double before it goes to the wrapper, so the unit is
            // whatever that cast yields.
            if(singleFIBSystem)
                objectSingleFIBsystemBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
            else
                objectIonBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
        }

        /// <summary>
        ///     Use this method if you wish to move to an absolute position.
        /// </summary>
        protected override StageAxisMask DoMoveToPosition(Position position,
                                                          PositioningCoordinateSystem coordinateSystem,
                                                          PositioningMoveMode positioningMoveMode,
                                                          PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
        {
            // capProbePosMoveWithCapprobe is passed straight to the selected wrapper, and the mask
            // it returns comes back unchanged.
            return singleFIBSystem ? objectSingleFIBsystemBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe) : objectIonBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
        }

        /// <summary>
        ///     Changes the beam shift within the image.
        /// </summary>
        public override void MoveWithinImage(Point position)
        {
            // ImagePos is a struct filled field by field from the WPF point, with no scaling
            // between them.
            ImagePos pos;
            pos.x = position.X;
            pos.y = position.Y;
            if (singleFIBSystem)
                objectSingleFIBsystemBeamPositioning.MoveWithinImage(pos);
            else
                objectIonBeamPositioning.MoveWithinImage(pos);
        }
    }
}
