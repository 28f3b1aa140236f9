/*
 * Provides the ion beam counterpart of offline positioning: positions live in the static
 * OfflineSimulation.RawCoordinatePosition, shared with the infrared beam class, and home-relative
 * systems are offsets from OfflineSimulation.IonBeamHome. GetPosition subtracts the home, Move
 * adds it back or edits raw values, and MoveAsync and DoMoveToPosition both end in Move, so every
 * move path here updates the same stored position synchronously. ConvertCoordinate applies the
 * home offset to a given position without reading or writing the stored one.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
    class IonBeamPositioning : BeamPositioning
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IonBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, string objectModelObjectName) : base(positioningSettings)
        {
        }

        /// <summary>
        /// Gets the current position.
        /// </summary>
        /// <param name="cs">The coordinate system.</param>
        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            // A default coordinate system counts as Raw and gets the stored raw position back with
            // no offset applied.
            if(cs.Equals(default(PositioningCoordinateSystem)) || cs.Equals(PositioningCoordinateSystem.Raw))
            {
                return OfflineSimulation.RawCoordinatePosition;
            }

            // Each axis is raw minus ion home, e.g. raw Z of 10 with home Z of 4 gives 6; a null
            // raw axis reports the ion home value for that axis.
            var position = new Position()
            {
                X = OfflineSimulation.RawCoordinatePosition.X == (Length)null ? OfflineSimulation.IonBeamHome.X : OfflineSimulation.RawCoordinatePosition.X - OfflineSimulation.IonBeamHome.X,
                Y = OfflineSimulation.RawCoordinatePosition.Y == (Length)null ? OfflineSimulation.IonBeamHome.Y : OfflineSimulation.RawCoordinatePosition.Y - OfflineSimulation.IonBeamHome.Y,
                Z = OfflineSimulation.RawCoordinatePosition.Z == (Length)null ? OfflineSimulation.IonBeamHome.Z : OfflineSimulation.RawCoordinatePosition.Z - OfflineSimulation.IonBeamHome.Z,
                R = OfflineSimulation.RawCoordinatePosition.R == (Angle)null ? OfflineSimulation.IonBeamHome.R : OfflineSimulation.RawCoordinatePosition.R - OfflineSimulation.IonBeamHome.R,
                AT = OfflineSimulation.RawCoordinatePosition.AT == (Angle)null ? OfflineSimulation.IonBeamHome.AT : OfflineSimulation.RawCoordinatePosition.AT - OfflineSimulation.IonBeamHome.AT
            };

            // A newly built Position is returned, so changing it does not alter the stored raw
            // position.
            return position;
        }

        /// <summary>
        /// Moves the stage to the desired position.
        /// </summary>
        /// <param name="position">Target position to move.</param>
        /// <param name="positioningMoveMode">Positioning move mode (Relative or InStage).</param>
        /// <param name="cs">The coordinate system.</param>
        public override void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            // Absolute home-relative move: the stored axis equals ion home plus the request, so Z
            // of 6 with home Z of 4 stores 10, which GetPosition then reports as 6 again. A null
            // requested axis resets that axis to home.
            if (positioningMoveMode.Equals(PositioningMoveMode.InStage)
                && (cs.Equals(PositioningCoordinateSystem.CenterOriented) || cs.Equals(PositioningCoordinateSystem.MotorOriented)))
            {
                // The stored position is replaced by a new object with all five axes set, so no
                // axis keeps its earlier raw value in this branch.
                OfflineSimulation.RawCoordinatePosition = new Position()
                {
                    X = position.X == (Length)null ? OfflineSimulation.IonBeamHome.X : OfflineSimulation.IonBeamHome.X + position.X,
                    Y = position.Y == (Length)null ? OfflineSimulation.IonBeamHome.Y : OfflineSimulation.IonBeamHome.Y + position.Y,
                    Z = position.Z == (Length)null ? OfflineSimulation.IonBeamHome.Z : OfflineSimulation.IonBeamHome.Z + position.Z,
                    R = position.R == (Angle)null ? OfflineSimulation.IonBeamHome.R : OfflineSimulation.IonBeamHome.R + position.R,
                    AT = position.AT == (Angle)null ? OfflineSimulation.IonBeamHome.AT : OfflineSimulation.IonBeamHome.AT + position.AT
                };
                return;
            }

            // Absolute raw move, also taken for the default coordinate system just as GetPosition
            // treats it: given axes replace the stored ones and null axes keep their current
            // values.
            if (positioningMoveMode.Equals(PositioningMoveMode.InStage)
                && (cs.Equals(PositioningCoordinateSystem.Raw) || cs.Equals(default(PositioningCoordinateSystem))))
            {
                OfflineSimulation.RawCoordinatePosition = new Position()
                {
                    X = position.X == (Length)null ? OfflineSimulation.RawCoordinatePosition.X : position.X,
                    Y = position.Y == (Length)null ? OfflineSimulation.RawCoordinatePosition.Y : position.Y,
                    Z = position.Z == (Length)null ? OfflineSimulation.RawCoordinatePosition.Z : position.Z,
                    R = position.R == (Angle)null ? OfflineSimulation.RawCoordinatePosition.R : position.R,
                    AT = position.AT == (Angle)null ? OfflineSimulation.RawCoordinatePosition.AT : position.AT
                };
                return;
            }

            // Relative mode ignores the coordinate system and adds each given axis to the current
            // raw value; null axes stay put. Combinations matched by none of the three branches
            // change nothing and raise no error.
            if (positioningMoveMode.Equals(PositioningMoveMode.Relative))
            {
                // The new values are built from the current raw values before the assignment, so
                // each axis is offset from where it was, e.g. R of 10 added to raw R of 30 gives
                // 40.
                OfflineSimulation.RawCoordinatePosition = new Position()
                {
                    X = position.X == (Length)null ? OfflineSimulation.RawCoordinatePosition.X : OfflineSimulation.RawCoordinatePosition.X + position.X,
                    Y = position.Y == (Length)null ? OfflineSimulation.RawCoordinatePosition.Y : OfflineSimulation.RawCoordinatePosition.Y + position.Y,
                    Z = position.Z == (Length)null ? OfflineSimulation.RawCoordinatePosition.Z : OfflineSimulation.RawCoordinatePosition.Z + position.Z,
                    R = position.R == (Angle)null ? OfflineSimulation.RawCoordinatePosition.R : OfflineSimulation.RawCoordinatePosition.R + position.R,
                    AT = position.AT == (Angle)null ? OfflineSimulation.RawCoordinatePosition.AT : OfflineSimulation.RawCoordinatePosition.AT + position.AT
                };
            }
        }

        /// <summary>
        /// Asynchronously moves the stage to the desired position.
        /// </summary>
        public override void MoveAsync(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            // Completes the move before returning; no separate asynchronous work is started.
            Move(position, positioningMoveMode, cs);
        }

        /// <summary>
        /// Not supported in offline mode.
        /// </summary>
        public override void LinkZPosToFreeWorkingDistance() { }

        /// <summary>
        /// Not supported in offline mode.
        /// </summary>
        public override void UnlinkZPosToFreeWorkingDistance() { }

        /// <summary>
		/// Gets the current ion beam scanrotation.
		/// </summary>
		/// <returns>The current ion beam scanrotation.</returns>
        public override double GetScanRotation()
        {
            // Always zero for the offline ion beam.
            return 0.0d;
        }

        /// <summary>
        ///Not supported in offline mode.
        /// </summary>
        /// <param name="compensate"> Specifies whether the beam shift angle should be compensated.</param>
        public override void ResetBeamShift(bool compensate) { }

        /// <summary>
        /// Converts a position to the specified coordinate system.
        /// </summary> 
        /// <param name="systemCoordinate">the coordinate system to convert</param>
        /// <param name="positionToConvert">position to be converted.</param>
        /// <returns>the corresponding position if converted with requested systemCoordinate - in the same order as in inputArray</returns>
        public override Position ConvertCoordinate(CoordinateSystemType systemCoordinate, Position positionToConvert)
        {
            // Oriented systems subtract the ion home from all five axes, Raw and
            // MaintainableSpecimenSurface return the input unchanged, and anything else raises
            // ArgumentOutOfRangeException.
            switch (systemCoordinate)
            {
                // StageOriented and RotationOriented fall through to one case and give the same
                // result.
                case CoordinateSystemType.StageOriented:
                case CoordinateSystemType.RotationOriented:
                    return new Position( positionToConvert.X- OfflineSimulation.IonBeamHome.X,
                                         positionToConvert.Y- OfflineSimulation.IonBeamHome.Y,
                                         positionToConvert.Z- OfflineSimulation.IonBeamHome.Z,
                                         positionToConvert.R - OfflineSimulation.IonBeamHome.R,
                                         positionToConvert.AT - OfflineSimulation.IonBeamHome.AT );

                case CoordinateSystemType.MaintainableSpecimenSurface:
                case CoordinateSystemType.Raw:
                    return positionToConvert;

                default:
                    throw new ArgumentOutOfRangeException("systemCoordinate");
            }
        }

        /// <summary>
        /// Rotate with compucentric behaviour.
        /// </summary>    
        /// <param name="rotationAngle">new R position</param>    
        /// <param name="positioningMoveMode">Positioning move mode (absolute or relative)</param>
        public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
        }

        /// <summary>
        /// Routes the base class's move request through Move with the same mode and system, then
        /// reports all axes; the range adjustment mode has no effect here.
        /// </summary>
        protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode)
        {
            Move(position, positioningMoveMode, coordinateSystem);
            return StageAxisMask.All;
        }
    }
}
