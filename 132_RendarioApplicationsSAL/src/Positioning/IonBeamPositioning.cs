namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Common.Quantities;
    using xTInstrument;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Ion-beam positioning that falls back to the electron-beam object model interface when the
    /// ion-beam interface cannot report a position; every public member dispatches on that one
    /// decision.
    /// </summary>
    internal class IonBeamPositioning : BeamPositioning
    {
        /// <summary>
        /// The object model positioning object
        /// </summary>
        private readonly OMObjectIonBeamPositioning objectIonBeamPositioning;

        private readonly OMObjectElectronBeamPositioning objectSingleFIBsystemBeamPositioning;
        private readonly bool singleFIBSystem;

        /// <summary>
        /// Initializes a new instance of the <see cref="IonBeamPositioning" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="positioningSettings">The positioning settings parameter.</param>
        /// <param name="objectModelPositioning">The object model positioning.</param>
        /// <param name="objectModelObjectName">Name of the object model object.</param>
        public IonBeamPositioning(
            ISessionInformation sessionInfo,
            PositioningSettings positioningSettings,
            OMObjectDBPositioning objectModelPositioning,
            string objectModelObjectName)
            : base(positioningSettings, objectModelPositioning)
        {
            // The ion-beam object is always created, even on a single-FIB system where it is never
            // used after the probe below.
            this.objectIonBeamPositioning = new OMObjectIonBeamPositioning(sessionInfo, objectModelObjectName);
            this.writableAxes = new StageAxesParameter(sessionInfo, writableAxesModelName);
            try
            {
                // Probe read: any exception here, not only a COM failure, is taken to mean the
                // ion-beam interface is unusable and switches the instance to single-FIB mode for
                // its whole lifetime.
                var testPosition = (double)objectIonBeamPositioning.GetPosition(PositioningCoordinateSystem.Raw_Specimen).X;
                singleFIBSystem = false;
            }
            catch
            {
                // The choice is made once in the constructor and never re-evaluated, so a
                // transient failure during this read fixes the instance in single-FIB mode.
                singleFIBSystem = true;
                // Same object model name as the ion-beam object, but accessed through the
                // electron-beam positioning interface.
                this.objectSingleFIBsystemBeamPositioning = new OMObjectElectronBeamPositioning(sessionInfo, objectModelObjectName);
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="cs">The coordinate system.</param>
        /// <returns>The position.</returns>
        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            // Every member below branches on singleFIBSystem; a new member must do the same or it
            // will call an interface that failed the probe.
            if (!singleFIBSystem)
            {
                return this.objectIonBeamPositioning.GetPosition(cs);
            }
            return this.objectSingleFIBsystemBeamPositioning.GetPosition(cs);
        }

        /// <summary>
        /// Determines whether if coordinate system is supported.
        /// </summary>
        /// <param name="cs">The coordinate system.</param>
        /// <returns>A flag indicating whether the coordinate system is supported.</returns>
        public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            if (!singleFIBSystem)
            {
                return this.objectIonBeamPositioning.IsCoordinateSystemSupported(cs);
            }
            return this.objectSingleFIBsystemBeamPositioning.IsCoordinateSystemSupported(cs);
        }

        /// <summary>
        /// Links the z position to link the <see cref="Z" /> position on <see cref="IEucentricHeight"/> of the object model to the stage height with the given free working distance.
        /// If no free working distance ist set the values from <see cref="IIcss" /> are also linked to the further up beams.
        /// </summary>
        public override void LinkZPosToFreeWorkingDistance()
        {
            if (singleFIBSystem)
            {
                this.objectSingleFIBsystemBeamPositioning.LinkZPosToFreeWorkingDistance();
                return;
            }
            this.objectIonBeamPositioning.LinkZPosToFreeWorkingDistance();
        }

        /// <summary>
        /// Unlinks the z position from the free working distance. This will invalidate the current Sampleheightmap.
        /// </summary>
        public override void UnlinkZPosToFreeWorkingDistance()
        {
            if (singleFIBSystem)
            {
                this.objectSingleFIBsystemBeamPositioning.UnlinkZPosToFreeWorkingDistance();
                return;
            }
            this.objectIonBeamPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        /// <summary>
        /// Resets the beam shift.
        /// </summary>
        /// <param name="compensate">if set to <c>true</c> [compensate].</param>
        public override void ResetBeamShift(bool compensate)
        {
            if (singleFIBSystem)
            {
                this.objectSingleFIBsystemBeamPositioning.ResetBeamShift(compensate);
                return;
            }
            this.objectIonBeamPositioning.ResetBeamShift(compensate);
        }

        /// <summary>
        /// Converts the coordinate system.
        /// </summary>
        /// <param name="fromCoordinate">From coordinate.</param>
        /// <param name="toCoordinate">To coordinate.</param>
        /// <param name="positionToConvert">The position to convert.</param>
        /// <returns>The converted position.</returns>
        public override Position ConvertCoordinate(
            PositioningCoordinateSystem fromCoordinate,
            PositioningCoordinateSystem toCoordinate,
            Position positionToConvert)
        {
            if (singleFIBSystem)
            {
                // The source system is stamped onto the server position, and the result keeps only
                // axes present in the returned server mask; writableAxes is read from the server
                // on each call.
                return PositionHelper.GetPosition(this.objectSingleFIBsystemBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate)), this.writableAxes.ActualValue);
            }
            return PositionHelper.GetPosition(this.objectIonBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate)), this.writableAxes.ActualValue);
        }

        /// <summary>
        /// Perform a compu rotation copensated move
        /// </summary>
        /// <param name="rotationAngle">Defines angle that the specimen stage is rotated.</param>
        /// <param name="positioningMoveMode">Defines if the stage is moved to its target position or if it stops at the edge of the movable range
        /// corresponding to the rotation angle.</param>
        public override void RotateCompucentric(
            Angle rotationAngle,
            PositioningMoveMode positioningMoveMode)
        {
            if (singleFIBSystem)
            {
                // The Angle is cast to double before it is handed to the object model; the command
                // is issued asynchronously, so this returns before the rotation completes.
                this.objectSingleFIBsystemBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
                return;
            }
            this.objectIonBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
        }

        /// <summary>
        /// Moves to position.
        /// </summary>
        /// <param name="position">The position to move to.</param>
        /// <param name="coordinateSystem">The position coordinate system.</param>
        /// <param name="positioningMoveMode">The positioning moving mode.</param>
        /// <param name="rangeAdjustmentMode">The range adjustment mode.</param>
        /// <param name="capProbePosMoveWithCapprobe">if set to <c>true</c> [cap probe position move with capprobe].</param>
        /// <returns>The moved axes mask.</returns>
        protected override StageAxisMask DoMoveToPosition(
            Position position,
            PositioningCoordinateSystem coordinateSystem,
            PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode,
            bool capProbePosMoveWithCapprobe = false)
        {
            if (singleFIBSystem)
            {
                return this.objectSingleFIBsystemBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
            }
            return this.objectIonBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
        }

        /// <summary>
        /// Moves to a specified point in a SEM image
        /// </summary>
        /// <param name="position">Clicked position in SEM image</param>
        public override void MoveWithinImage(System.Windows.Point position)
        {
            // The WPF point is copied field by field into the object model's image position
            // structure.
            xTInstrument.ImagePos point = new xTInstrument.ImagePos();
            point.x = position.X;
            point.y = position.Y;
            if (singleFIBSystem)
            {
                this.objectSingleFIBsystemBeamPositioning.MoveWithinImage(point);
                return;
            }
            this.objectIonBeamPositioning.MoveWithinImage(point);
        }
    }
}
