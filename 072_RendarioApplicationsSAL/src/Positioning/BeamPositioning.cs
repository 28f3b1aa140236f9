using Rendario.Applications.SAL.Infrastructure;

using System;
using System.Windows;

using Rendario.Common;


using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Shared move logic for one beam. It validates the precision request, retries failed moves,
    /// checks arrival precision with one extra attempt, and waits for settling. Subclasses supply
    /// the actual move and coordinate handling.
    /// </summary>
    abstract class BeamPositioning
    {
        private readonly PositioningSettings positioningSettings;

        protected const string PositioningObjectModelName = "Instrument.Positioning";
        private const string StageAxesWriteableObjectModelName = "Options.StageAxesWriteable";

        protected readonly OMObjectDBPositioning objectModelPositioning;

        #region Constructors

        protected BeamPositioning(PositioningSettings positioningSettings, OMObjectDBPositioning objectModelPositioning)
        {
            // Keeps its own copy of the settings, so later changes to the caller's object do not
            // affect this instance.
            this.positioningSettings = (PositioningSettings)positioningSettings.Clone();
            this.objectModelPositioning = objectModelPositioning;

            writableAxesModelName = string.Format("{0}.{1}", PositioningObjectModelName, StageAxesWriteableObjectModelName);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Moves the stage to the given position in the current coordinate system.
        /// Stage axes masks outside the current coordinate system are ignored
        /// The greater of the settling time of the stage controller or the requested values for the axis are waited after the move
        /// Only the acutal move with be executed, not the releated parameters (rotation moves only modify the rotation axis) 
        /// If the position contains out of range axes for the stage and the <paramref name="rangeAdjustmentMode"/> is 
        /// <para/><see cref="Rendario.Applications.SAL.PositioningRangeAdjustmentMode.Axes"/> the axis will be moved to its max or min position and all other will be moved to the 
        /// requested position. 
        /// <para/>The move is only executed 
        /// when the coordinate system in the requested position is the same as the current coordinate system. 
        /// <para/> To avoid bothersome movement in some application, a <paramref name="precisionThreshold"/> can be specified.
        /// When specified, instead of issuing a move command to the requested position, this function will issue
        /// a move command to the opposite direction of precisionThreshold to ensure that the stage always arrives to the 
        /// requested position from the same direction.
        /// </summary>
        /// <param name="position">The position to move to. The coordinate system is specified with the <paramref name="coordinateSystem"/>. The positioning beam type is defined
        /// by the current beam object in the position.Beam field. The move is only executed if the  requested beam type is the same 
        /// as the current beam in position object, otherwise the beam will be changed
        /// <para/>Position.BeamType and Position.Coordinate parameters are ignored.
        /// </param>
        /// <param name="coordinateSystem">The positioning coordinate system in which <paramref name="position"/> and <paramref name="precisionThreshold"/> are specified</param>
        /// <param name="positioningMoveMode">The move mode to use for the move requested. It is not allowed to use an incremental move mode together with 
        /// <paramref name="precisionThreshold"/> because there is no way to define the position after the move in a constant direction</param>
        /// <param name="rangeAdjustmentMode">The range adjustment mode to use when doing the stage move requested</param>
        /// <param name="precisionThreshold">Specifies the precision with which the stage should arrive to its position. If this parameter
        /// is equal to <see cref="Rendario.Applications.SAL.Position.Empty" />, this parameter will be ignored. If it is not equal to <see cref="Rendario.Applications.SAL.Position.Empty" />,
        /// then the stage will only be moved if the current position of the stage is outside the range covered by the specified precision.
        /// E.g. The method is called with <paramref name="position"/> = (x=1, y=2) and <paramref name="precisionThreshold"/> = (x=0.1, y=0.1).
        /// In that case, if the x coordinate of the stage was greater than 0.9 or smaller than 1.1 (resp. 1.9 and 2.1), then the stage will not be moved,
        /// and so forth.</param>
        /// <param name="settlingTimeUsageMode">The behavior of the function with regards to the waiting time caused by the settling time of the stage 
        /// is defined with <paramref name="settlingTimeUsageMode"/>.</param>
        /// <returns>The mask for axes which moved</returns>
        public Rendario.Applications.SAL.StageAxisMask MoveToPosition(Rendario.Applications.SAL.Position position,
            PositioningCoordinateSystem coordinateSystem,
            PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode,
            Rendario.Applications.SAL.Position precisionThreshold,
            PositioningSettlingTimeUsageMode settlingTimeUsageMode, bool capProbePosMoveWithCapprobe = false)
        {
         
            // A precision check needs Raw coordinates, Absolute mode and a threshold only on axes
            // that the position also sets. Any other combination throws before the stage moves.
            if (precisionThreshold != Rendario.Applications.SAL.Position.Empty)
            {
                if (coordinateSystem != PositioningCoordinateSystem.Raw)
                {
                    throw new SALPositioningException("Unsupported coordinate system for movement precision detection");
                }

                if (positioningMoveMode != PositioningMoveMode.Absolute)
                {
                    throw new SALPositioningException("Only absolute move mode is supported for movement precision detection");
                }

                // The OR equals position.AvailableAxes only when the threshold axes are a subset.
                // Example: position X|Y with threshold X|Z fails because of Z.
                if ((position.AvailableAxes | precisionThreshold.AvailableAxes) != position.AvailableAxes)
                {
                    throw new SALPositioningException("Precision has been defined for unused axes");
                }
            }

            // Taken before the move so the distance travelled can be worked out for the settling
            // wait at the end.
            Rendario.Applications.SAL.Position currentPosition = GetPosition(coordinateSystem);

            //retrys needed because a serial communication problem in vacuum could cause a move to fail
            int retryCounter = 0;
            // With retries disabled the loop body runs once, and the first exception is passed on.
            if (positioningSettings.EnableStageRetrys)
            {
                retryCounter = positioningSettings.NumberOfStageRetrys;
            }

            // Starts as All so it has a value in every path, although a successful attempt always
            // overwrites it.
            Rendario.Applications.SAL.StageAxisMask moved = Rendario.Applications.SAL.StageAxisMask.All;
            // Stays default (no axes) until the stage position is read back after the move.
            Rendario.Applications.SAL.Position reached = default;

            do
            {
                try
                {
                    moved = MoveToPositionStabilized(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode,
                        capProbePosMoveWithCapprobe);
                    WaitForStageMoveCompleted();

                    // Ends the loop after a success. The post-decrement in the while condition
                    // then sees 0 and exits.
                    retryCounter = 0; //disable retries in this case
                }
                catch (Exception ex)
                {
                    SalLogger.LogError(string.Format("Move stage threw an exception. {0} retries remaining. Exception: {1}", retryCounter, ex.ToString()));

                    //no retries or move was aborted?
                    if (retryCounter == 0 || PositioningExceptionTranslator.IsMoveAborted(ex))
                        throw; //pass on exception
                    else
                        continue;
                }
            }
            while (retryCounter-- > 0);

            // Runs only with a threshold set. reached then holds the real stage position, which is
            // also used for the settling calculation.
            if (precisionThreshold != Rendario.Applications.SAL.Position.Empty &&
                !IsCurrentPositionInPrecisionRange(position, coordinateSystem, precisionThreshold, out reached))
            {
                SalLogger.LogError(string.Format("Stage did not arrive at the target position {0} with the requested precision {1}; "+
                    "arrived instead at {2}.", position, precisionThreshold, reached));

                // Waits 2 s before the single extra attempt. This attempt ignores
                // capProbePosMoveWithCapprobe and does not wait for the motion state.
                Sleeping.Sleep(2000);

                moved = MoveToPositionStabilized(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, false);

                if (!IsCurrentPositionInPrecisionRange(position, coordinateSystem, precisionThreshold, out reached))
                {
                    SalLogger.LogError(string.Format("Stage *again* did not arrive at the target position {0} with the requested "+
                        "precision {1}; arrived instead at {2}.", position, precisionThreshold, reached));

                    // There is no further retry after the second miss; the failure goes to the
                    // caller.
                    throw new SALPositioningPrecisionException("The requested movement precision is out of range");
                }
            }

            // Settling time depends on how far the tilt actually moved, measured from the position
            // before the move to where the stage arrived.
            if (precisionThreshold == Rendario.Applications.SAL.Position.Empty)
            {
                reached = GetPosition(coordinateSystem);
            }
            WaitMotionSettlingPeriod(Substract(reached, currentPosition));
            return moved;
        }

        /// <summary>
        /// Informs if the current stage position is within the requestedPosition target position taking into account the precisionThreshold
        /// </summary>
        /// <param name="requestedPosition">position the stage should be in</param>
        /// <param name="coordinateSystem">in which to check current position: see <see cref="Rendario.Applications.SAL.PositioningCoordinateSystem"/> for explenation</param>
        /// <param name="precisionThreshold">basically a range thats true taking into account requestedPosition</param>
        /// <returns>
        /// true if the current stage position is in the precisionThreshold
        /// otherwise false and sets currentPosition to the value of the real stage position
        /// </returns>
        public bool IsCurrentPositionInPrecisionRange(Position requestedPosition, PositioningCoordinateSystem coordinateSystem,
            Position precisionThreshold, out Position currentPosition)
        {
            bool IsInPrecisionRange = true;
            currentPosition = default(Position);
            currentPosition = GetPosition(coordinateSystem);
            // The error is current minus requested, with R normalized to [0, 2π).
            IsInPrecisionRange = IsErrorAcceptable(Substract(currentPosition, requestedPosition), precisionThreshold);

            return IsInPrecisionRange;
        }

        /// <summary>
        /// Checks each axis that both the error and the threshold have, and stops at the first axis
        /// that fails. Axes missing from either one are not checked, so an empty threshold always
        /// passes.
        /// </summary>
        private static bool IsErrorAcceptable(Position positionError, Position precisionThreshold)
        {
            bool isAcceptable = true;

            if (precisionThreshold.HasX && positionError.HasX)
            {
                isAcceptable = IsDistanceErrorAcceptable(positionError.X, precisionThreshold.X);
            }

            if (isAcceptable && precisionThreshold.HasY && positionError.HasY)
            {
                isAcceptable = IsDistanceErrorAcceptable(positionError.Y, precisionThreshold.Y);
            }

            if (isAcceptable && precisionThreshold.HasZ && positionError.HasZ)
            {
                isAcceptable = IsDistanceErrorAcceptable(positionError.Z, precisionThreshold.Z);
            }

            if (isAcceptable && precisionThreshold.HasR && positionError.HasR)
            {
                isAcceptable = IsAngleErrorAcceptable(positionError.R, precisionThreshold.R);
            }

            if (isAcceptable && precisionThreshold.HasAT && positionError.HasAT)
            {
                isAcceptable = IsAngleErrorAcceptable(positionError.AT, precisionThreshold.AT);
            }

            if (isAcceptable && precisionThreshold.HasBT && positionError.HasBT)
            {
                isAcceptable = IsAngleErrorAcceptable(positionError.BT, precisionThreshold.BT);
            }

            return isAcceptable;
        }

        /// <summary>
        /// Errors above π are folded to their distance the other way round the circle. Example: an
        /// R error of 350° counts as 10°.
        /// </summary>
        private static bool IsAngleErrorAcceptable(double angleError, double anglePrecisionThreshold)
        {
            double angleErrorValue;

            if (angleError > Math.PI)
            {
            	angleErrorValue = 2 * Math.PI - angleError;
            }
            else
            {
            	angleErrorValue = angleError;
            }

            return Math.Abs(angleErrorValue) <= anglePrecisionThreshold;
        }

        private static bool IsDistanceErrorAcceptable(Length distanceError, Length distancePrecisionThreshold)
        {
            // A missing error counts as out of range.
            if (distanceError == null)
            {
                return false;
            }

            return Math.Abs(distanceError) <= distancePrecisionThreshold;
        }

        #endregion

        #region Abstract Methods

        public abstract bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs);

        public abstract Rendario.Applications.SAL.Position GetPosition(PositioningCoordinateSystem cs);

        public abstract void LinkZPosToFreeWorkingDistance();

        public abstract void UnlinkZPosToFreeWorkingDistance();

        public abstract void MoveWithinImage(Point position);

        public abstract void ResetBeamShift(bool compensate);

        public abstract Rendario.Applications.SAL.Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Rendario.Applications.SAL.Position positionToConvert);

        public abstract void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode);

        protected abstract StageAxisMask DoMoveToPosition(Rendario.Applications.SAL.Position position,
            PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false);

        #endregion

        #region Protected Fields

        protected string writableAxesModelName;
        protected IWritableAxes writableAxes;

        #endregion

        #region Private Methods

        /// <summary>
        /// Each move is followed by the fixed MotionStabilizeDelayTime wait before anything reads
        /// the position.
        /// </summary>
        private Rendario.Applications.SAL.StageAxisMask MoveToPositionStabilized(
            Rendario.Applications.SAL.Position position,
            PositioningCoordinateSystem coordinateSystem,
            PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
        {
            Rendario.Applications.SAL.StageAxisMask moved = DoMoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);

            WaitSettlingTime(positioningSettings.MotionStabilizeDelayTime);

            return moved;
        }

        /// <summary>
        /// Only the tilt (AT) axis affects the wait. Its settling time is looked up from the
        /// distance moved. Nothing is waited when there are no settling times or no AT difference.
        /// </summary>
        private void WaitMotionSettlingPeriod(Rendario.Applications.SAL.Position relativeAxesMovement)
        {
            StageAxesSettlingTimes stageAxesSettlingTimes = positioningSettings.StageAxesSettlingTimes;

            if (stageAxesSettlingTimes != null)
            {
                double maxSettlingTime = 0;
                if (relativeAxesMovement.HasAT)
                {
                    StageAxisSettlingTimes stageAxisSettlingTimes = stageAxesSettlingTimes.GetStageAxisSettlingTimes(Rendario.Applications.SAL.StageAxisMask.T);

                    if (stageAxisSettlingTimes != null)
                    {
                        double settlingTimeT = stageAxisSettlingTimes.GetSettlingTime(relativeAxesMovement.AT);
                        maxSettlingTime = Math.Max(maxSettlingTime, settlingTimeT);
                    }
                }
                WaitSettlingTime(maxSettlingTime);
            }
        }

        private static void WaitSettlingTime(double seconds)
        {
            // Seconds become whole milliseconds, truncated. Example: 0.0004 s gives 0, and nothing
            // is slept.
            int milliseconds = (int)(seconds * 1000);
            if (milliseconds > 0)
            {
                Sleeping.Sleep(milliseconds);
            }
        }

        private void WaitForStageMoveCompleted()
        {
            // Polls at most 3 times, 1 s apart, while the state is MOTION, then returns whether or
            // not motion has ended.
            for (int i = 3; objectModelPositioning.State == Rendario.XT.Instrument.gen.enPositioningState.POSITIONING_STATE_MOTION && i != 0 ; i--)
            {
                Sleeping.Sleep(1000);
            }
        }

        /// <summary>
        /// Returns only the axes that both positions set; other axes stay unset in the result.
        /// </summary>
        private Rendario.Applications.SAL.Position Substract(Rendario.Applications.SAL.Position first,
            Rendario.Applications.SAL.Position second)
        {
            Rendario.Applications.SAL.Position difference;
            difference = default;

            if (first.HasX && second.HasX)
            {
                difference.X = first.X - second.X;
            }

            if (first.HasY && second.HasY)
            {
                difference.Y = first.Y - second.Y;
            }

            if (first.HasZ && second.HasZ)
            {
                difference.Z = first.Z - second.Z;
            }

            if (first.HasR && second.HasR)
            {
                // Only R is normalized. AT and BT differences keep their sign, but can still
                // exceed π.
                difference.R = NormalizedAngle(first.R - second.R);
            }

            if (first.HasAT && second.HasAT)
            {
                difference.AT = first.AT - second.AT;
            }

            if (first.HasBT && second.HasBT)
            {
                difference.BT = first.BT - second.BT;
            }

            return difference;
        }

        /// <summary>
        /// Puts the angle in [0, 2π) radians.
        /// Example: -0.5 rad becomes 2π - 0.5, about 5.78 rad.
        /// </summary>
        private static Angle NormalizedAngle(Angle angle)
        {
            double angleInRadians = angle % (2 * Math.PI);
            if (angleInRadians < 0)
            {
                angleInRadians += 2 * Math.PI;
            }
            return new Angle(angleInRadians);
        }
        #endregion
    }
}
