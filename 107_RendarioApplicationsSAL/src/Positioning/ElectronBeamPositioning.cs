// ReSharper disable ArrangeRedundantParentheses, ConditionIsAlwaysTrueOrFalse
namespace Rendario.Applications.SAL.Positioning
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common;
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;

    /// <summary>
    /// Simulates electron-beam positioning without hardware by reading and replacing the static
    /// OfflineSimulation.RawCoordinatePosition. Every instance, and any other code using that
    /// property, therefore shares one simulated stage position.
    /// </summary>
    internal class ElectronBeamPositioning : BeamPositioning
    {
        /// <summary>
        /// Only the settings are used; they are passed to the base class, which clones them for
        /// MoveToPosition's settling wait.
        /// </summary>
        public ElectronBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, string objectModelObjectName)
            : base(positioningSettings)
        {
        }

        public override Position GetPosition(PositioningCoordinateSystem cs)
        {

            // The two raw systems return the stored position unchanged, including any axes left
            // null.
            if (cs.Equals(PositioningCoordinateSystem.StageRaw) || cs.Equals(PositioningCoordinateSystem.StageRawCompustage))
            {
                return OfflineSimulation.RawCoordinatePosition;
            }

            // Every other system returns the same stored values with no transform, except that
            // each null axis is filled from ElectronBeamHome; BT is not set on the result.
            return new Position
            {
                X = OfflineSimulation.RawCoordinatePosition.X ?? OfflineSimulation.ElectronBeamHome.X,
                Y = OfflineSimulation.RawCoordinatePosition.Y ?? OfflineSimulation.ElectronBeamHome.Y,
                Z = OfflineSimulation.RawCoordinatePosition.Z ?? OfflineSimulation.ElectronBeamHome.Z,
                R = OfflineSimulation.RawCoordinatePosition.R ?? OfflineSimulation.ElectronBeamHome.R,
                AT = OfflineSimulation.RawCoordinatePosition.AT ?? OfflineSimulation.ElectronBeamHome.AT
            };
        }

        public override void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            // calculate the new position
            if (positioningMoveMode.Equals(PositioningMoveMode.Absolute) && (cs.Equals(PositioningCoordinateSystem.RectangularMicron) || cs.Equals(PositioningCoordinateSystem.RectangularMeter)
                                                                             || cs.Equals(PositioningCoordinateSystem.RectangularUser) || cs.Equals(PositioningCoordinateSystem.SnapShoot)))
            {
                // Absolute moves in the rectangular and snapshot systems write the requested axes
                // directly as raw values, with no conversion, and a null axis keeps its current
                // value. Example: stored X 2 and Y 3 with a request of only X 5 gives X 5 and Y 3.
                OfflineSimulation.RawCoordinatePosition = new Position
                {
                    X = position.X == null ? OfflineSimulation.RawCoordinatePosition.X : position.X,
                    Y = position.Y == null ? OfflineSimulation.RawCoordinatePosition.Y : position.Y,
                    Z = position.Z == null ? OfflineSimulation.RawCoordinatePosition.Z : position.Z,
                    R = position.R == null ? OfflineSimulation.RawCoordinatePosition.R : position.R,
                    AT = position.AT == null ? OfflineSimulation.RawCoordinatePosition.AT : position.AT
                };
            }
            else if (positioningMoveMode.Equals(PositioningMoveMode.Absolute) && (cs.Equals(PositioningCoordinateSystem.StageRawCompustage) || cs.Equals(PositioningCoordinateSystem.StageRaw)))
            {
                // Absolute raw moves use the same per-axis replacement as the rectangular branch.
                // An absolute move in any coordinate system not listed in these two branches
                // leaves the position unchanged.
                OfflineSimulation.RawCoordinatePosition = new Position
                {
                    X = position.X == null ? OfflineSimulation.RawCoordinatePosition.X : position.X,
                    Y = position.Y == null ? OfflineSimulation.RawCoordinatePosition.Y : position.Y,
                    Z = position.Z == null ? OfflineSimulation.RawCoordinatePosition.Z : position.Z,
                    R = position.R == null ? OfflineSimulation.RawCoordinatePosition.R : position.R,
                    AT = position.AT == null ? OfflineSimulation.RawCoordinatePosition.AT : position.AT
                };

            }
            else if (positioningMoveMode.Equals(PositioningMoveMode.Relative))
            {
                // Relative moves add each non-null requested axis to the stored one, in any
                // coordinate system. Example: stored Z 10 with a request of Z -2 gives Z 8, and
                // the other axes stay unchanged. No branch copies BT into the new position.
                OfflineSimulation.RawCoordinatePosition = new Position
                {
                    X = position.X == null ? OfflineSimulation.RawCoordinatePosition.X : (OfflineSimulation.RawCoordinatePosition.X + position.X),
                    Y = position.Y == null ? OfflineSimulation.RawCoordinatePosition.Y : (OfflineSimulation.RawCoordinatePosition.Y + position.Y),
                    Z = position.Z == null ? OfflineSimulation.RawCoordinatePosition.Z : (OfflineSimulation.RawCoordinatePosition.Z + position.Z),
                    R = position.R == null ? OfflineSimulation.RawCoordinatePosition.R : (OfflineSimulation.RawCoordinatePosition.R + position.R),
                    AT = position.AT == null ? OfflineSimulation.RawCoordinatePosition.AT : (OfflineSimulation.RawCoordinatePosition.AT + position.AT)
                };
            }
        }

        public override void MoveAsync(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            // Runs the move synchronously, so the move has finished and the shared position is
            // updated by the time this returns.
            this.Move(position, positioningMoveMode, cs);
        }

        public override void LinkZPosToFreeWorkingDistance()
        {
        }

        public override void UnlinkZPosToFreeWorkingDistance()
        {
        }

        public override double GetScanRotation()
        {
            return 0.0;
        }

        public override Position ConvertCoordinate(CoordinateSystemType systemCoordinate, Position positionToConvert)
        {
            switch (systemCoordinate)
            {
                case CoordinateSystemType.Relative:
                case CoordinateSystemType.Zero:
                    // Relative and Zero subtract ElectronBeamHome axis by axis across X, Y, Z, R
                    // and AT; the five-value constructor leaves BT out of the result.
                    return new Position(positionToConvert.X - OfflineSimulation.ElectronBeamHome.X, positionToConvert.Y - OfflineSimulation.ElectronBeamHome.Y, positionToConvert.Z - OfflineSimulation.ElectronBeamHome.Z, positionToConvert.R - OfflineSimulation.ElectronBeamHome.R, positionToConvert.AT - OfflineSimulation.ElectronBeamHome.AT);
                case CoordinateSystemType.ZeroAbsolute:
                case CoordinateSystemType.RelativeAbsolute:
                    // The absolute variants return the input unchanged; values not listed throw
                    // ArgumentOutOfRangeException.
                    return positionToConvert;
                default:
                    throw new ArgumentOutOfRangeException("systemCoordinate");
            }
        }

        public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
        }

        protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode)
        {
            this.Move(position, positioningMoveMode, coordinateSystem);
            // Reports all six axes, BT included, whatever axes the request contained;
            // MoveToPosition returns this mask after its settling wait.
            return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.R | StageAxisMask.AT | StageAxisMask.BT;
        }

        public override void ResetBeamShift(bool compensate)
        {
        }
    }
}
