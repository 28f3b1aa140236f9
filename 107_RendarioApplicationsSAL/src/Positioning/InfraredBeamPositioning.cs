/*
 * Simulates beam-relative stage positioning for the infrared beam without hardware by reading and
 * rewriting the static OfflineSimulation.RawCoordinatePosition. Raw positions are stored as given,
 * while center- and motor-oriented positions are offsets from OfflineSimulation.InfraredBeamHome,
 * so GetPosition subtracts that home and Move adds it back. MoveAsync uses the same synchronous
 * path as Move, and ConvertCoordinate applies the home offset to a given position without touching
 * the stored one. Because the ion beam class writes the same static raw position, a move made
 * through either class changes what both report, each relative to its own home.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
    class InfraredBeamPositioning : BeamPositioning
    {
        private const string ScanRotationObjectModelName = @"Instrument.Beams.InfraredBeam.ScanRotation";

        /// <summary>
        /// Constructor.
        /// </summary>
        public InfraredBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, string objectModelObjectName) : base(positioningSettings)
        {
        }

        /// <summary>
        /// Gets the current position.
        /// </summary>
        /// <param name="cs">The coordinate system.</param>
        public override Position GetPosition(PositioningCoordinateSystem cs)
        {
            // The default coordinate system is treated like Raw and gets the stored raw position
            // back with no home offset applied.
            if(cs.Equals(default(PositioningCoordinateSystem)) || cs.Equals(PositioningCoordinateSystem.Raw))
            {
                return OfflineSimulation.RawCoordinatePosition;
            }

            // Each axis is raw minus home; for example raw X of 5 with home X of 2 gives 3. An
            // axis whose raw value is null reports the home value for that axis itself.
            var position = new Position()
            {
                X = OfflineSimulation.RawCoordinatePosition.X == (Length)null ? OfflineSimulation.InfraredBeamHome.X : OfflineSimulation.RawCoordinatePosition.X - OfflineSimulation.InfraredBeamHome.X,
                Y = OfflineSimulation.RawCoordinatePosition.Y == (Length)null ? OfflineSimulation.InfraredBeamHome.Y : OfflineSimulation.RawCoordinatePosition.Y - OfflineSimulation.InfraredBeamHome.Y,
                Z = OfflineSimulation.RawCoordinatePosition.Z == (Length)null ? OfflineSimulation.InfraredBeamHome.Z : OfflineSimulation.RawCoordinatePosition.Z - OfflineSimulation.InfraredBeamHome.Z,
                R = OfflineSimulation.RawCoordinatePosition.R == (Angle)null ? OfflineSimulation.InfraredBeamHome.R : OfflineSimulation.RawCoordinatePosition.R - OfflineSimulation.InfraredBeamHome.R,
                AT = OfflineSimulation.RawCoordinatePosition.AT == (Angle)null ? OfflineSimulation.InfraredBeamHome.AT : OfflineSimulation.RawCoordinatePosition.AT - OfflineSimulation.InfraredBeamHome.AT
            };

            // The result is a newly built Position, so changing it does not alter the stored raw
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
            // Absolute move in a home-relative system: the new raw axis is home plus the requested
            // value, so requesting X of 3 with home X of 2 stores raw X of 5. A null requested
            // axis puts that axis back at its home value rather than leaving it where it was.
            if (positioningMoveMode.Equals(PositioningMoveMode.InStage)
                && (cs.Equals(PositioningCoordinateSystem.CenterOriented) || cs.Equals(PositioningCoordinateSystem.MotorOriented)))
            {
                // The whole stored position is replaced by a newly built one, with all five axes
                // set from the request and the home.
                OfflineSimulation.RawCoordinatePosition = new Position()
                {
                    X = position.X == (Length)null ? OfflineSimulation.InfraredBeamHome.X : OfflineSimulation.InfraredBeamHome.X + position.X,
                    Y = position.Y == (Length)null ? OfflineSimulation.InfraredBeamHome.Y : OfflineSimulation.InfraredBeamHome.Y + position.Y,
                    Z = position.Z == (Length)null ? OfflineSimulation.InfraredBeamHome.Z : OfflineSimulation.InfraredBeamHome.Z + position.Z,
                    R = position.R == (Angle)null ? OfflineSimulation.InfraredBeamHome.R : OfflineSimulation.InfraredBeamHome.R + position.R,
                    AT = position.AT == (Angle)null ? OfflineSimulation.InfraredBeamHome.AT : OfflineSimulation.InfraredBeamHome.AT + position.AT
                };
                return;
            }
            // Absolute move in raw coordinates: given axes are copied directly and null axes keep
            // their current raw value.
            if (positioningMoveMode.Equals(PositioningMoveMode.InStage) && cs.Equals(PositioningCoordinateSystem.Raw))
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
            // Relative moves add each given axis to the current raw value whatever coordinate
            // system is passed, so X of 1 on raw X of 5 gives 6; null axes are unchanged. Any
            // other mode and system combination leaves the stored position as it was and raises no
            // error.
            if (positioningMoveMode.Equals(PositioningMoveMode.Relative))
            {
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
            // Runs the move synchronously, so the new position is already stored when this
            // returns.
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
		/// Gets the current infrared scanrotation.
		/// </summary>
		/// <returns>The current infrared scanrotation.</returns>
        public override double GetScanRotation()
        {
            // Always zero here; no scan rotation value is kept.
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
            // Converts without reading the stored position: oriented systems subtract the infrared
            // home from every axis, Raw and MaintainableSpecimenSurface return the input
            // unchanged, and other values raise ArgumentOutOfRangeException.
            switch (systemCoordinate)
            {
                // Both oriented systems fall through to one case, so StageOriented and
                // RotationOriented give identical results here.
                case CoordinateSystemType.StageOriented:
                case CoordinateSystemType.RotationOriented:
                    return new Position(positionToConvert.X- OfflineSimulation.InfraredBeamHome.X,
                                        positionToConvert.Y- OfflineSimulation.InfraredBeamHome.Y,
                                        positionToConvert.Z- OfflineSimulation.InfraredBeamHome.Z,
                                        positionToConvert.R - OfflineSimulation.InfraredBeamHome.R,
                                        positionToConvert.AT - OfflineSimulation.InfraredBeamHome.AT );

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
        /// Reports all axes in the returned mask without calling Move, so the stored raw position
        /// is not changed by this path.
        /// </summary>
        protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode)
        {
            return StageAxisMask.All;
        }
    }
}
