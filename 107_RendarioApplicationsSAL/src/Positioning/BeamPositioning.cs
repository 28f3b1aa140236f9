/*
 * Base for per-beam positioners. Subclasses supply reading, moving, coordinate conversion and the
 * DoMoveToPosition hook, and this class wraps that hook in MoveToPosition. MoveToPosition first
 * checks that any precision threshold fits the request, then calls the hook, then sleeps for the
 * stabilize delay. That delay is read from a private copy of the positioning settings made at
 * construction, and it is applied after every MoveToPosition call, whether or not a threshold is
 * given.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using System.Linq;
    using System.Runtime.Remoting.Messaging;
    using System.Threading;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;

    internal abstract class BeamPositioning
    {
        private readonly PositioningSettings positioningSettings;

        /// <summary>
        /// The settings are cloned so that later changes to the caller's object, such as a user
        /// editing the settling time, do not alter the delay this instance waits. Clone must return
        /// a PositioningSettings, or the cast throws InvalidCastException.
        /// </summary>
        protected BeamPositioning(PositioningSettings positioningSettings)
        {
            // clone as the time to wait for settling time can be changed by a user
            this.positioningSettings = (PositioningSettings)positioningSettings.Clone();
        }

        public abstract Position GetPosition(PositioningCoordinateSystem cs);

        public abstract void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs);

        public abstract void MoveAsync(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs);

        public abstract void LinkZPosToFreeWorkingDistance();

        public abstract void UnlinkZPosToFreeWorkingDistance();

        public abstract double GetScanRotation();

        public abstract void ResetBeamShift(bool compensate);

        public abstract Position ConvertCoordinate(CoordinateSystemType systemCoordinate, Position positionToConvert);

        public abstract void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode);

        /// <summary>
        /// Hook that performs the actual move and returns the affected axes; MoveToPosition calls
        /// it and then adds the settling wait.
        /// </summary>
        protected abstract StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode);

        public StageAxisMask MoveToPosition( Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, Position precisionThreshold, PositioningSettlingTimeUsageMode settlingTimeUsageMode)
        {
            // The checks run only when a threshold is supplied; passing Position.Empty skips them,
            // so any coordinate system and move mode are then accepted.
            if (precisionThreshold != Position.Empty)
            {
                if (coordinateSystem != PositioningCoordinateSystem.StageRaw)
                {
                    throw new SALPositioningException("Unsupported coordinate system for movement precision detection");
                }

                if (positioningMoveMode != PositioningMoveMode.Absolute)
                {
                    throw new SALPositioningException("Only absolute move mode is supported for movement precision detection");
                }

                // OR-ing the two axis masks and comparing the result with the position's mask
                // finds threshold axes that the request does not move. Example: position has X|Y
                // and threshold has X|Z; X|Y|Z differs from X|Y, so the call throws. A threshold
                // of X alone gives X|Y and passes.
                if ((position.AvailableAxes | precisionThreshold.AvailableAxes) != position.AvailableAxes)
                {
                    throw new SALPositioningException("Precision has been defined for unused axes");
                }
            }

            // Validation errors throw before this point, so a rejected request never moves the
            // stage or waits.
            var res = this.DoMoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode);

            WaitSettlingTime(this.positioningSettings.MotionStabilizeDelayTime);

            return res;
        }

        public bool IsCurrentPositionInPrecisionRange(Position requestedPosition, PositioningCoordinateSystem coordinateSystem, Position precisionThreshold, out Position currentPosition)
        {
            currentPosition = default(Position);
            return true;
        }

        private static bool IsErrorAcceptable(Position positionError, Position precisionThreshold)
        {
            var res = true;

            if (precisionThreshold.HasX)
            {
                res = IsDistanceErrorAcceptable(positionError.X, precisionThreshold.X);
            }

            if (res && precisionThreshold.HasY)
            {
                res = IsDistanceErrorAcceptable(positionError.Y, precisionThreshold.Y);
            }

            if (res && precisionThreshold.HasZ)
            {
                res = IsDistanceErrorAcceptable(positionError.Z, precisionThreshold.Z);
            }

            if (res && precisionThreshold.HasR)
            {
                res = IsAngleErrorAcceptable((double)positionError.R, (double)precisionThreshold.R);
            }

            if (res && precisionThreshold.HasAT)
            {
                res = IsAngleErrorAcceptable((double)positionError.AT, (double)precisionThreshold.AT);
            }

            if (res && precisionThreshold.HasBT)
            {
                res = IsAngleErrorAcceptable((double)positionError.BT, (double)precisionThreshold.BT);
            }

            return res;
        }

        private static bool IsAngleErrorAcceptable(double angleError, double anglePrecisionThreshold)
        {
            var error = angleError > Math.PI ? (2 * Math.PI) - angleError : angleError;
            return error <= anglePrecisionThreshold;
        }

        private static bool IsDistanceErrorAcceptable(Length distanceError, Length distancePrecisionThreshold)
        {
            if (distanceError == null)
            {
                return false;
            }

            // in meters
            return Math.Abs((double)distanceError) <= (double)distancePrecisionThreshold;
        }

        private StageAxisMask MoveToPositionStabilized( Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode)
        {

            var res = this.DoMoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode);

            WaitSettlingTime(this.positioningSettings.MotionStabilizeDelayTime);

            return res;
        }

        private void WaitMotionSettlingPeriod(Position relativeAxesMovement)
        {
            var settlingTimes = this.positioningSettings.StageAxesSettlingTimes;

            if (settlingTimes != null)
            {
                var maxSettlingTime = 0.0;

                if (relativeAxesMovement.HasAT)
                {
                    var axisSettlingTimes = settlingTimes.GetStageAxisSettlingTimes(StageAxisMask.AT);

                    if (axisSettlingTimes != null)
                    {
                        var value = axisSettlingTimes.GetSettlingTime((double)relativeAxesMovement.AT);
                        maxSettlingTime = Math.Max(maxSettlingTime, value);
                    }
                }

                WaitSettlingTime(maxSettlingTime);
            }
        }

        private static void WaitSettlingTime(double seconds)
        {
            // Seconds are converted to milliseconds and truncated toward zero: 1.2345 s gives 1234
            // ms and 0.0004 s gives 0 ms. Zero or negative results skip the sleep, so a negative
            // setting never reaches Thread.Sleep.
            var milliseconds = (int)(seconds * 1000.0);
            if (milliseconds > 0)
            {
                Thread.Sleep(millisecondsTimeout: milliseconds);
            }
        }
    }
}
