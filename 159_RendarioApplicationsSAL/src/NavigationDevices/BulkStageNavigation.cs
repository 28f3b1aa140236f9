using System;
using SALNamespaces = Rendario.Applications.SAL;
using XT = Rendario.XT.Instrument.gen;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;
using SALNavigationStrategy = Rendario.Applications.SAL.NavigationStrategy;


namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Bulk stage navigation that forwards to the object model and overrides legacy positioning
    /// flags for the duration of a move.
    /// </summary>
    class BulkStageNavigation : NavigationBase, IBulkStageNavigation
    {
        #region members.

        /// <summary>
        /// Bulk stage navigation object model.
        /// </summary>
        private XT.Instrument.gen.IBulkStageNavigation OMBulkStageNavigation;

        /// <summary>
        /// Bulk stage device object model.
        /// </summary>
        private XT.Instrument.gen.IBulkStageDevice OMBulkStageDevice;

        /// <summary>
        /// Access to the tool samples.
        /// </summary>
        private readonly ToolSamples ToolSamples;

        /// <summary>
        /// This class manages access to the legacy flags in the OM.
        /// </summary>
        private class LegacyFlagHelper
        {
            /// <summary>
            /// Wraps one object model boolean so that it can be overridden before a move and put
            /// back afterwards.
            /// </summary>
            private readonly ObjectModelParameterBoolean legacyFlag;
            private bool? storedLegacyFlag = null;

            public LegacyFlagHelper(ISessionInformation sessionInfo, string OMName)
            {
                legacyFlag = new ObjectModelParameterBoolean(sessionInfo, OMName);
            }

            public void SetAndStore(bool targetValue)
            {
                // On systems without the flag, both SetAndStore and Restore do nothing.
                if (!legacyFlag.IsAvailable)
                {
                    return;
                }

                // The value in place is captured before overwriting; a second SetAndStore without
                // Restore would capture the overridden value instead.
                storedLegacyFlag = legacyFlag.ActualValue;
                legacyFlag.ActualValue = targetValue;
            }

            public void Restore()
            {
                // Restore without a prior successful SetAndStore leaves the flag untouched. The
                // stored value is not cleared, so repeated restores write it again.
                if (!legacyFlag.IsAvailable || !storedLegacyFlag.HasValue)
                {
                    return;
                }

                legacyFlag.ActualValue = storedLegacyFlag.Value;
            }
        }

        /// <summary>
        /// This legacy flag is enabled to keep the old behavior of the stage when the Z zoom option is disabled.
        /// </summary>
        private readonly LegacyFlagHelper LegacyUseZYLink;


        /// <summary>
        /// This legacy flag is enabled to keep the old behavior of the stage during a move.
        /// PretiltedHolderCorrection is disabled when the legacy flag overwrites it.
        /// </summary>
        private readonly LegacyFlagHelper LegacyPretiltedHolderCorrection;

        /// <summary>
        /// This legacy flag is enabled to keep the old behavior of the stage during a move.
        /// CompucentricRotationWithAxisT is disabled when the legacy flag overwrites it.
        /// </summary>
        private readonly LegacyFlagHelper LegacyCompucentricRotationWithAxisT;

        /// <summary>
        /// This legacy flag is enabled to keep the old behavior of the stage during a move.
        /// ResetBeamShiftToZero is disabled when the legacy flag overwrites it.
        /// </summary>
        private readonly LegacyFlagHelper LegacyResetBeamShiftToZero;

        /// <summary>
        /// This legacy flag is enabled to keep the old behavior of the stage during a move.
        /// CompensatePrecisionUsingBeamShift is disabled when the legacy flag overwrites it.
        /// </summary>
        private readonly LegacyFlagHelper LegacyCompensatePrecisionUsingBeamShift;
        #endregion

        #region SALNavigationInterface implementation.

        /// <summary>
        /// The hardware device this navigation instance controls.
        /// </summary>
        public override SALNamespaces.NavigationDevice Type
        {
            get { return SALNamespaces.NavigationDevice.BulkStage; }
        }

        /// <summary>
        /// Returns true if Z is linked to the working distance.
        /// </summary>
        public bool IsLinked { get { return OMBulkStageNavigation.GetLinkingState() == XT.Instrument.gen.LinkingZtoWorkingDistanceState.linkingState_linked; } }
        
        #endregion
        
              
        public BulkStageNavigation(ISessionInformation sessionInfo, string navigationOMName, ToolSamples toolSamples)
            : base(sessionInfo, navigationOMName)
        {
            OMBulkStageNavigation = GetOMObject<XT.Instrument.gen.IBulkStageNavigation>();
            OMBulkStageDevice = GetOMObject<XT.Instrument.gen.IBulkStageDevice>();

            ToolSamples = toolSamples;

            // Object model parameter paths; each one must match an option in the instrument
            // configuration or its helper reports unavailable.
            LegacyUseZYLink = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosEucentricTiltZ");
            LegacyPretiltedHolderCorrection = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosStageUsePretiltedHolderCorrection");
            LegacyCompucentricRotationWithAxisT = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosCompucentricTilt");
            LegacyResetBeamShiftToZero = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosAutoZeroBeamShift");
            LegacyCompensatePrecisionUsingBeamShift = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosMoveWithBeamShift");
        }

        #region Navigation device specific functions - IBulkStageNavigation.
        
        /// <summary>
        /// Defines the desired locked axes.
        /// In the new API version this property replaces the XT.Instrument.gen.IBulkStage.Fix method.
        /// </summary>
        /// <param name="mask">Mask that defines what axes are to be locked.</param>
        public void SetLockAxes(StageAxisMask mask)
        {
            XT.Instrument.gen.CoordinateMask targetMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
            OMBulkStageDevice.SetLockedAxes(targetMask);
        }

        /// <summary>
        /// Gets the desired locked axes.
        /// In the new API version this property replaces the XT.Instrument.gen.IBulkStage.IsFixed method.
        /// </summary>
        /// <returns></returns>
        public StageAxisMask GetLockAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetLockedAxes());
        }

        /// <summary>
        /// Returns which axes are homed.
        /// </summary>
        /// <returns></returns>
        public StageAxisMask GetHomedAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetHomedAxes());
        }

        /// <summary>
        /// Returns which axes can be homed and which cannot.
        /// </summary>
        /// <returns></returns>
        public StageAxisMask GetHomeableAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetHomeableAxes());
        }

        /// <summary>
        /// Executes a homing procedure for the requested axes.
        /// In the new API version this method replaces the XT.Instrument.gen.IBulkStage.ReferenceAxes method.
        /// </summary>
        /// <param name="mask">Mask that defines which axes to rehome.</param>
        public void HomeAxes(StageAxisMask mask)
        {
            XT.Instrument.gen.CoordinateMask searchMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
            OMBulkStageDevice.HomeAxes(searchMask);
        }

        /// <summary>
        /// This navigation function allows you to move the Z axis of the Bulk Stage to the golden position.
        /// The golden position is a previously entered Z position that is aligned with the region of interest.
        /// </summary>
        /// <param name="viewType"></param>
        public void GoToCoincidenceFromEucentric(StageNavigationViewType viewType)
        {
            XT.Instrument.gen.NavigationViewType xtViewType = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType);
            XT.Instrument.gen.CoordinateSystemType xtCoordinateSys = XT.Instrument.gen.CoordinateSystemType.coordinateSystemType_ExPiloteZ;

            // The eucentric distance is measured from the current position in the fixed coordinate
            // system, then passed to the coincidence move for the same view type.
            XT.Instrument.gen.Coordinates current = OMNavigation.GetCurrentPosition(xtViewType, xtCoordinateSys);
            double eucentricDist = OMBulkStageNavigation.GetEucentricDistance(current, xtCoordinateSys, xtViewType);
            OMBulkStageNavigation.GoToCoincidencePoint(eucentricDist, xtViewType);
        }

        #endregion

        #region Move Logic

        /// <summary>
        /// Legacy flags are overridden before the move so they do not fight the move strategy;
        /// AfterMoveAction must restore every flag set here.
        /// </summary>
        protected override void BeforeMoveAction(NavigationStrategy parameters)
        {
            base.BeforeMoveAction(parameters);

            if (parameters is BulkStageNavigationStrategy bulkStageParameters)
            {
                // Only pretilted holder correction follows the caller's strategy; with any other
                // strategy type it is forced off.
                LegacyPretiltedHolderCorrection.SetAndStore(bulkStageParameters.PretiltedHolderCorrection);
            }
            else
            {
                LegacyPretiltedHolderCorrection.SetAndStore(false);
            }

            // Disable the remaining legacy flags during the move.
            LegacyUseZYLink.SetAndStore(false);
            // These flags are always forced off here, whatever the strategy says; the matching
            // strategy fields are sent through the move strategy instead.
            LegacyCompucentricRotationWithAxisT.SetAndStore(false);
            LegacyResetBeamShiftToZero.SetAndStore(false);
            LegacyCompensatePrecisionUsingBeamShift.SetAndStore(false);
        }

        protected override void AfterMoveAction()
        {
            base.AfterMoveAction();

            // Restores run in every case; flags that were unavailable or never stored stay as they
            // are.
            LegacyUseZYLink.Restore();
            LegacyPretiltedHolderCorrection.Restore();
            LegacyCompucentricRotationWithAxisT.Restore();
            LegacyResetBeamShiftToZero.Restore();
            LegacyCompensatePrecisionUsingBeamShift.Restore();
        }

        /// <summary>
        /// Use ZY-Link to add z to y compensation during
        /// electron beam viewtype moves.
        /// </summary>
        public void LinkZToElectronWorkingDistance()
        {
            OMBulkStageNavigation.LinkZToWorkingDistance(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(StageNavigationViewType.Electron));
        }

        /// <summary>
        /// Use ZY-Unlink to disable the z to y compensation.
        /// </summary>
        public void Unlink()
        {
            OMBulkStageNavigation.Unlink();
        }

        /// <summary>
        /// This interrupts the current stage movement.
        /// </summary>
        public void Stop()
        {
            OMBulkStageDevice.Stop();
        }

        /// <summary>
        /// Converts a strategy from the NavigationInterface-specific form to the common one.
        /// </summary>
        protected override XT.Instrument.gen.IMoveStrategy NavigationStrategyToMoveStrategy(SALNavigationStrategy parameters, StageNavigationViewType viewType)
        {
            // If the parameter set is specific, load the values.
            if (parameters is BulkStageNavigationStrategy bulkStageParameters)
            {
                // The base conversion is expected to produce a bulk stage move strategy for this
                // device; otherwise this cast throws InvalidCastException.
                XT.Instrument.gen.IBulkStageMoveStrategy targetParameters = (XT.Instrument.gen.IBulkStageMoveStrategy)base.NavigationStrategyToMoveStrategy(parameters, viewType);

                targetParameters.CompucentricRotationWithAxisR = bulkStageParameters.CompucentricRotation;
                targetParameters.CompucentricRotationWithAxisT = bulkStageParameters.CompucentricAlphaTilt;

                // Without an explicit region the move targets the currently active tool sample.
                if (string.IsNullOrEmpty(bulkStageParameters.Region))
                {
                    targetParameters.ToSample = ToolSamples.ActiveSample;
                }
                else
                {
                    targetParameters.ToSample = bulkStageParameters.Region;
                }

                targetParameters.LimitMoveLengthForInsertableDevices = bulkStageParameters.LimitMoveLengthForInsertableDevices;
                targetParameters.AdjustWorkingDistanceWithZMoves = bulkStageParameters.AdjustElectronWorkingDistanceWithZMoves;
                targetParameters.CompensatePrecisionUsingBacklashMoves = bulkStageParameters.CompensatePrecisionUsingBacklashMoves;
                targetParameters.UseZYLink = bulkStageParameters.UseZYLink;
                targetParameters.CompensateSampleTiltDuringZMoves = bulkStageParameters.CompensateSampleTiltDuringZMoves;

                return targetParameters;
            }

            // Reached only when the strategy is not bulk-stage specific; null is rejected, while
            // other strategy types use the generic conversion.
            if (parameters == null)
            {
                throw new NotSupportedException("Bulk stage navigation requires bulk stage navigation strategy");
            }

            return base.NavigationStrategyToMoveStrategy(parameters, viewType);
        }

        /// <summary>
        /// Converts strategy from the common form to the specific form.
        /// </summary>
        protected override SALNavigationStrategy MoveStrategyToNavigationStrategy(XT.Instrument.gen.IMoveStrategy parameters)
        {
            // Common fields are read from the base interface and device fields from the bulk stage
            // cast, so both views must describe the same object.
            if (parameters is XT.Instrument.gen.IBulkStageMoveStrategy bulkStageParameters)
            {
                return new BulkStageNavigationStrategy
                {
                    BlankEBeamDuringMove = parameters.BlankEBeamDuringMove,
                    BlankIBeamDuringMove = parameters.BlankIBeamDuringMove,
                    CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift,
                    LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(parameters.LimitsEvaluationStrategy),
                    ResetBeamShiftToZero = parameters.ResetBeamShiftToZero,
                    RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters,
                    RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters,
                    CompucentricRotation = bulkStageParameters.CompucentricRotationWithAxisR,
                    CompucentricAlphaTilt = bulkStageParameters.CompucentricRotationWithAxisT,
                    Region = bulkStageParameters.ToSample,
                    LimitMoveLengthForInsertableDevices = bulkStageParameters.LimitMoveLengthForInsertableDevices,
                    AdjustElectronWorkingDistanceWithZMoves = bulkStageParameters.AdjustWorkingDistanceWithZMoves,
                    CompensatePrecisionUsingBacklashMoves = bulkStageParameters.CompensatePrecisionUsingBacklashMoves,
                    UseZYLink = bulkStageParameters.UseZYLink,
                    CompensateSampleTiltDuringZMoves = bulkStageParameters.CompensateSampleTiltDuringZMoves,
                };
            }

            // A null strategy is rejected; other strategy types fall back to the generic
            // conversion.
            if (parameters == null)
            {
                throw new NotSupportedException("Bulk stage navigation requires bulk stage move strategy");
            }

            return base.MoveStrategyToNavigationStrategy(parameters);
        }

        /// <summary>
        /// Retrieves the backend's default set of move parameters for a specific view type.
        /// </summary>
        public BulkStageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            // The cast assumes that the base default for this device is a bulk stage strategy,
            // which relies on MoveStrategyToNavigationStrategy returning one.
            return (BulkStageNavigationStrategy)GetDefaultNavigationStrategyBase(viewType);
        }

        #endregion
    }
}
