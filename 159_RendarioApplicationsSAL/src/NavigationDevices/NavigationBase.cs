/*
 * Wraps the instrument's object-model navigation and restrictions objects, which are fetched once
 * in the constructor, and translates every SAL request into their XT types through
 * NavigationTypeConversionsHelper and back again. Position reads, coordinate conversion and limit
 * queries are each one translated call plus a conversion of the result. Limits are given by the
 * object model in its own coordinate system, so both corners are converted into the caller's
 * system before they are masked. Move and MoveByOffset run the object-model call between the
 * BeforeMoveAction and AfterMoveAction hooks, which derived devices override, and raise
 * MoveCompleted only when that call returns normally.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.NavigationDevices
{
    internal abstract class NavigationBase : ObjectModelObject, INavigation
    {
        /// <summary>
        /// Object-model navigation object used for reading positions, moving, converting
        /// coordinates, creating default move strategies and reporting supported axes and systems.
        /// </summary>
        protected XT.Instrument.gen.Navigation OMNavigation;

        /// <summary>
        /// Object-model restrictions object that both limit queries ask for an
        /// AllowedPositionRange.
        /// </summary>
        protected XT.Instrument.gen.INavigationRestrictions OMNavigationRestrictions;

        /// <summary>
        /// Raised after the try/finally in Move and MoveByOffset, so it is skipped when conversion,
        /// BeforeMoveAction or the object-model move throws.
        /// </summary>
        public event EventHandler MoveCompleted;

        /// <summary>
        /// Raised only from OnCurrentPositionChanged.
        /// </summary>
        private event EventHandler moved;

        /// <summary>
        /// Supplied by each derived device; GetPosition checks it to apply the bulk-stage axis
        /// remapping.
        /// </summary>
        public abstract NavigationDevice Type { get; }

        /// <summary>
        /// Read from the object model on every access and translated flag by flag, e.g. X|Y|RX
        /// becomes X|Y|AlphaTilt.
        /// </summary>
        public StageAxisMask SupportedAxes
        {
            get
            {
                return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMNavigation.SupportedAxes);
            }
        }

        /// <summary>
        /// Both object-model references are requested here after the base constructor has run, and
        /// they are kept for the object's lifetime.
        /// </summary>
        protected NavigationBase(ISessionInformation sessionInfo, string objectName)
                            :  base(sessionInfo, objectName)
        {
            OMNavigation =  GetOMObject<XT.Instrument.gen.Navigation>();
            OMNavigationRestrictions = GetOMObject<XT.Instrument.gen.INavigationRestrictions>();
        }

        /// <summary>
        /// The result is masked by the axes present in the source, not by what the conversion
        /// filled in: a source holding only X and Y gives a result with Z, R, AT and BT null. Axes
        /// absent from the source enter the conversion as 0.
        /// </summary>
        public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
        {
            var converted = ConvertCoordinate(NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(sourcePosition.System.CoordinateSystem),
                                              NavigationTypeConversionsHelper.SALViewTypeToXTViewType(sourcePosition.System.ViewType),
                                              NavigationTypeConversionsHelper.PositionToCoordinates(sourcePosition.Position),
                                              NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(targetSystem.CoordinateSystem),
                                              NavigationTypeConversionsHelper.SALViewTypeToXTViewType(targetSystem.ViewType));
            var mask = NavigationTypeConversionsHelper.PositionToCoordinateMask(sourcePosition.Position);
            return NavigationTypeConversionsHelper.CoordinatesToPosition(converted, mask);
        }

        /// <summary>
        /// Returns limits for where the stage is now; only the target coordinate system comes from
        /// the caller, and the view stays the one the range reports.
        /// </summary>
        public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
        {
            var range = OMNavigationRestrictions.GetLimitsForCurrentPosition();
            return AllowedPositionRangeToPositionLimits(range, NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem));
        }

        /// <summary>
        /// Absent axes of the given position are sent as 0 in the StagePosition, because
        /// PositionToCoordinates zero-fills them.
        /// </summary>
        public Limits<Position> GetLimitsForPosition(NavigationPosition position)
        {
            var system = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(position.System.CoordinateSystem);
            var current = NavigationTypeConversionsHelper.PositionToCoordinates(position.Position);
            var viewType = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(position.System.ViewType);
            var xtStagePosition = new XT.Instrument.gen.StagePosition { Position = current, forView = viewType, System = system };
            var range = OMNavigationRestrictions.GetLimitsForPosition(xtStagePosition);
            return AllowedPositionRangeToPositionLimits(range, system);
        }

        /// <summary>
        /// The result is masked by the device's supported axes, not by any caller choice, so
        /// unsupported axes come back null.
        /// </summary>
        public Position GetPosition(NavigationSystem system)
        {
            var coordinates = OMNavigation.GetCurrentPosition(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(system.ViewType),
                NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(system.CoordinateSystem));
            var mask = OMNavigation.SupportedAxes;
            // A bulk stage reporting the RY axis without the R axis gets the R axis in place of RY
            if(Type == NavigationDevice.BulkStage &&
                (mask.HasFlag(XT.Instrument.gen.CoordinateMask.RY) && !mask.HasFlag(XT.Instrument.gen.CoordinateMask.R)))
            {
                // The rebuilt mask keeps R plus whichever of X, Y, Z and RX were set, and drops
                // RY. For example, X|Y|Z|RX|RY becomes X|Y|Z|RX|R. CoordinatesToPosition then
                // fills Position.R from the rz component and leaves BT null.
                var modifiedMask = XT.Instrument.gen.CoordinateMask.R;
                if(mask.HasFlag(XT.Instrument.gen.CoordinateMask.X))
                {
                    modifiedMask |= XT.Instrument.gen.CoordinateMask.X;
                }
                if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.Y))
                {
                    modifiedMask |= XT.Instrument.gen.CoordinateMask.Y;
                }
                if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.Z))
                {
                    modifiedMask |= XT.Instrument.gen.CoordinateMask.Z;
                }
                if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.RX))
                {
                    modifiedMask |= XT.Instrument.gen.CoordinateMask.RX;
                }

                mask = modifiedMask;
            }
            return NavigationTypeConversionsHelper.CoordinatesToPosition(coordinates, mask);
        }

        /// <summary>
        /// Strategy and parameter conversion run before the try, so an unmapped view or coordinate
        /// system throws without either hook running. BeforeMoveAction sits inside the try, so
        /// AfterMoveAction still runs if the hook itself throws.
        /// </summary>
        public void Move(NavigationPosition position, NavigationStrategy parameters)
        {
            var convertedParameters = NavigationStrategyToMoveStrategy(parameters, position.System.ViewType);
            var moveParameters = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(position);

            try
            {
                BeforeMoveAction(parameters);
                OMNavigation.Move(ref moveParameters, convertedParameters);
            }
            finally
            {
                AfterMoveAction();
            }

            MoveCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same sequence as Move, but the position is passed as an offset; its mask comes from the
        /// axes set in the offset, so unset axes are sent as 0 with their mask bit cleared.
        /// </summary>
        public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
        {
            var convertedParameters = NavigationStrategyToMoveStrategy(parameters, offset.System.ViewType);
            var moveParameters = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(offset);

            try
            {
                BeforeMoveAction(parameters);
                OMNavigation.MoveByOffset(ref moveParameters, convertedParameters);
            }
            finally
            {
                AfterMoveAction();
            }

            MoveCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hook run just before the object-model move, with the caller's unconverted strategy; it
        /// does nothing unless overridden.
        /// </summary>
        protected virtual void BeforeMoveAction(NavigationStrategy parameters)
        {

        }

        /// <summary>
        /// Hook run in the finally block after every move attempt that got past parameter
        /// conversion.
        /// </summary>
        protected virtual void AfterMoveAction()
        {

        }

        /// <summary>
        /// Builds the object model's default strategy for the view and maps its seven shared flags
        /// back to SAL.
        /// </summary>
        protected NavigationStrategy GetDefaultNavigationStrategyBase(StageNavigationViewType viewType)
        {
            var strategy = OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType));
            return MoveStrategyToNavigationStrategy(strategy);
        }

        /// <summary>
        /// Starts from the object model's default strategy for the view and overwrites the seven
        /// flags that SAL exposes. Any other settings keep their default values. An unmapped
        /// LimitsEvaluationStrategy throws NotSupportedException.
        /// </summary>
        protected virtual XT.Instrument.gen.IMoveStrategy NavigationStrategyToMoveStrategy(NavigationStrategy parameters, StageNavigationViewType viewType)
        {
            var strategy = OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType));
            strategy.BlankEBeamDuringMove = parameters.BlankEBeamDuringMove;
            strategy.BlankIBeamDuringMove = parameters.BlankIBeamDuringMove;
            strategy.CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift;
            strategy.LimitsEvaluationStrategy = NavigationTypeConversionsHelper.SALLimitsStrategyToXTLimitsStrategy(parameters.LimitsEvaluationStrategy);
            strategy.ResetBeamShiftToZero = parameters.ResetBeamShiftToZero;
            strategy.RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters;
            strategy.RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters;
            return strategy;
        }

        protected virtual NavigationStrategy MoveStrategyToNavigationStrategy(XT.Instrument.gen.IMoveStrategy parameters)
        {
            return new NavigationStrategy
            {
                BlankEBeamDuringMove = parameters.BlankEBeamDuringMove,
                BlankIBeamDuringMove = parameters.BlankIBeamDuringMove,
                CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift,
                LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(parameters.LimitsEvaluationStrategy),
                ResetBeamShiftToZero = parameters.ResetBeamShiftToZero,
                RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters,
                RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters
            };
        }

        /// <summary>
        /// Each corner is converted from the range's own coordinate system into the requested one,
        /// with range.forView as both source and target view. Each corner is then masked by its own
        /// limitedAxes, so the minimum and maximum may carry different axes.
        /// </summary>
        protected Limits<Position> AllowedPositionRangeToPositionLimits(XT.Instrument.gen.AllowedPositionRange range, XT.Instrument.gen.CoordinateSystemType coordinateSystem)
        {
            var convertedMaximum = ConvertCoordinate(range.coordinateSystem, range.forView, range.maximum.boundaries, coordinateSystem, range.forView);
            var convertedMinimum = ConvertCoordinate(range.coordinateSystem, range.forView, range.minimum.boundaries, coordinateSystem, range.forView);

            return new Limits<Position>(NavigationTypeConversionsHelper.CoordinatesToPosition(convertedMinimum, range.minimum.limitedAxes),
                NavigationTypeConversionsHelper.CoordinatesToPosition(convertedMaximum, range.maximum.limitedAxes));
        }

        /// <summary>
        /// The parameter struct is passed by ref, matching the object-model signature.
        /// </summary>
        protected XT.Instrument.gen.Coordinates ConvertCoordinate(XT.Instrument.gen.CoordinateSystemType fromCoordinate, XT.Instrument.gen.NavigationViewType fromViewType, XT.Instrument.gen.Coordinates fromPosition, XT.Instrument.gen.CoordinateSystemType toCoordinate, XT.Instrument.gen.NavigationViewType toViewType)
        {
            var parameters = new XT.Instrument.gen.ConvertPositionParameters
            {
                fromPosition = fromPosition,
                fromCoordinates = fromCoordinate,
                fromView = fromViewType,
                toCoordinates = toCoordinate,
                toView = toViewType
            };

            return OMNavigation.ConvertPositionToCoordinates(ref parameters);
        }

        private void OnCurrentPositionChanged(XT.Instrument.gen.NavigationViewType viewType, XT.Instrument.gen.CoordinateSystemType coordinateSystem)
        {
            moved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A NotSupportedException, such as the helper throws for an unmapped system, yields false
        /// instead of propagating; otherwise the result is whether the object model lists the
        /// translated system.
        /// </summary>
        public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
        {
            try
            {
                var xtCoordinateSystem = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem);
                return Array.Exists(OMNavigation.SupportedCoordinateSystems, x => x == xtCoordinateSystem);
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }
    }
}
