/*
 * Drives a bulk specimen stage through the object model. The constructor fetches the bulk stage
 * navigation and device objects once, and later calls forward axis locking, homing, linking,
 * stopping and coincidence moves to them, converting masks and view types between SAL and XT
 * forms. Each move is bracketed by two actions: BeforeMoveAction saves five legacy boolean options
 * and overwrites them, and AfterMoveAction writes the saved values back. Navigation strategies are
 * translated both ways between the SAL bulk stage strategy and the XT bulk stage move strategy,
 * with extra fields when the XT object also implements the V2 interface.
 */
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;

namespace Rendario.Applications.SAL.NavigationDevices
{
    class BulkStageNavigation : NavigationBase, IBulkStageNavigation
    {
        /// <summary>
        /// Supplies the active sample name used when a strategy names no region; it is set by the
        /// constructor and never replaced.
        /// </summary>
        private readonly ToolSamples ToolSamples;

        #region Internal implementation class for legacy ODs

        /// <summary>
        /// Helper class that manipulates object model values of boolean type.
        /// It's completely independent from the SAL, APIs
        /// The value can be set to a target value, which stores the initial state
        /// and can restore the initial state when asked
        /// </summary>
        private class LegacyFlagHelper
        {
            /// <summary>
            /// Wraps the object model parameter whose path was given to the constructor; every read
            /// and write is skipped while it reports itself unavailable.
            /// </summary>
            readonly Infrastructure.ObjectModelParameterBoolean legacyFlag;
            /// <summary>
            /// Holds the value captured by the last successful SetAndStore and stays null until
            /// then, so Restore does nothing before a store. Restore leaves it set, so a second
            /// Restore writes the same value again.
            /// </summary>
            bool? storedLegacyFlag = null;

            public LegacyFlagHelper(ISessionInformation sessionInfo, string OMName)
            {
                this.legacyFlag = new ObjectModelParameterBoolean(sessionInfo, OMName);
            }

            /// <summary>
            /// Example: a flag reading true with SetAndStore(false) stores true and writes false; a
            /// later Restore writes true back.
            /// </summary>
            public void SetAndStore(bool targetValue)
            {
                // If the flag is unavailable, just return, so value can't be stored
                if (this.legacyFlag.IsAvailable == false) return;
                // store the current value
                this.storedLegacyFlag = this.legacyFlag.ActualValue;
                // set the new value
                this.legacyFlag.ActualValue = targetValue;
            }

            public void Restore()
            {
                // If the legacy flag is not yet set, or is unavailable, just return
                if (this.legacyFlag.IsAvailable == false || this.storedLegacyFlag.HasValue == false) return;
                // Else restore the value
                this.legacyFlag.ActualValue = this.storedLegacyFlag.Value;
            }
        }
        #endregion
        #region Members

        /// <summary>
        /// Each of these five helpers wraps one option under Instrument.Positioning.Options, with
        /// the paths fixed in the constructor; BeforeMoveAction stores and overwrites all five, and
        /// AfterMoveAction restores all five.
        /// </summary>
        readonly LegacyFlagHelper LegacyUseZYLink;               // Perform Z/Eucentric Tilt compensation using combined ZY rotation

        readonly LegacyFlagHelper LegacyPretiltedHolderCorrection; // Pretilted-holder correction

        readonly LegacyFlagHelper LegacyCompucentricRotationWithAxisT;  // Keep coincidence during TX, TY, TZ moves

        readonly LegacyFlagHelper LegacyResetBeamShiftToZero;         // Set Beam Shift to 0 after a physical stage move

        readonly LegacyFlagHelper LegacyCompensatePrecisionUsingBeamShift; // Enable Compensate Precision Using Beam Shift

        /// <summary>
        /// Both are looked up once in the constructor; every linking, coincidence, axis and stop
        /// call below goes through one of these two.
        /// </summary>
        private IBulkStageNavigation OMBulkStageNavigation = null;
        private IBulkStageDevice OMBulkStageDevice = null;

        #endregion

        public override NavigationDevice Type => NavigationDevice.BulkStage;
        /// <summary>
        /// True only when the reported linking state equals Locked; every other state counts as
        /// unlinked.
        /// </summary>
        public bool IsLinked { get { return OMBulkStageNavigation.GetLinkingState() == LinkingZtoWorkingDistanceState.Locked; } }

        public BulkStageNavigation(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo, string navigationOMName, Rendario.Applications.SAL.SpecimenExchange.ToolSamples toolSamples)
            : base(sessionInfo, navigationOMName)
        {
            this.OMBulkStageNavigation = GetOMObject<IBulkStageNavigation>();
            this.OMBulkStageDevice = GetOMObject<IBulkStageDevice>();
            this.ToolSamples = toolSamples;

            // The helpers only read or write their flags in SetAndStore and Restore, so building
            // them here changes no option.
            this.LegacyUseZYLink = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosEucentricTiltZ");
            this.LegacyPretiltedHolderCorrection = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosStageUsePretiltedHolderCorrection");
            this.LegacyCompucentricRotationWithAxisT = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosCompucentricTilt");
            this.LegacyResetBeamShiftToZero = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosAutoZeroBeamShift");
            this.LegacyCompensatePrecisionUsingBeamShift = new LegacyFlagHelper(sessionInfo, "Instrument.Positioning.Options.PosMoveWithBeamShift");
        }

        /// <summary>
        /// The SAL mask is translated to an XT coordinate mask before it reaches the device; the
        /// three getters below translate the device's masks back the other way.
        /// </summary>
        public void SetLockAxes(StageAxisMask mask)
        {
            CoordinateMask axesMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
            OMBulkStageDevice.SetLockedAxes(axesMask);
        }
        public StageAxisMask GetLockAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetLockedAxes());
        }

        public StageAxisMask GetHomedAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetHomedAxes());
        }

        public StageAxisMask GetHomeableAxes()
        {
            return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMBulkStageDevice.GetHomeableAxes());
        }

        /// <summary>
        /// Homes the axes in the given mask after the same SAL-to-XT mask translation that
        /// SetLockAxes uses.
        /// </summary>
        public void HomeAxes(StageAxisMask mask)
        {
            CoordinateMask axesMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
            OMBulkStageDevice.HomeAxes(axesMask);
        }

        /// <summary>
        /// Reads the current stage position for the chosen view, gets its eucentric distance, and
        /// moves to the coincidence point using that distance. The position and the distance must
        /// use the same view and the Stage coordinate system, which is why both are fixed once at
        /// the top.
        /// </summary>
        public void GoToCoincidenceFromEucentric(StageNavigationViewType viewType)
        {
            Rendario.XT.Instrument.gen.NavigationViewType xtView = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType);
            var coordsystem = CoordinateSystemType.Stage;

            // Get the active stage position.   We don't need XT's fast track for this use case.
            var currentPosition = OMNavigation.GetCurrentPosition(xtView, coordsystem);

            // Calculate the eucentric distance.
            double eucentricDistance = OMBulkStageNavigation.GetEucentricDistance(currentPosition, coordsystem, xtView);

            // Move to the coincidence point.
            OMBulkStageNavigation.GoToCoincidencePoint(eucentricDistance, xtView);
        }


        /// <summary>
        /// Runs the base action first, then saves and overrides the legacy flags. Pretilted-holder
        /// correction takes the strategy's value when the parameters are a bulk stage strategy and
        /// false otherwise; the other four are always forced to false. Example: with a plain
        /// NavigationStrategy, all five flags become false for the move.
        /// </summary>
        protected override void BeforeMoveAction(Applications.SAL.NavigationStrategy parameters)
        {
            base.BeforeMoveAction(parameters);
            Applications.SAL.BulkStageNavigationStrategy bulkStageNavigationStrategy = parameters as Applications.SAL.BulkStageNavigationStrategy;

            // Apply legacy flags. If there are any, we'll set them to the nav params value for the duration of the move
            if (bulkStageNavigationStrategy != null) LegacyPretiltedHolderCorrection.SetAndStore(bulkStageNavigationStrategy.PretiltedHolderCorrection);
            else LegacyPretiltedHolderCorrection.SetAndStore(false);

            // SetAndStore will not crash if the OD is unavailable. 
            // We still set to false in the code, to ensure that it is set to the right value, in case the legacy flag is re-populated in later AS
            LegacyUseZYLink.SetAndStore(false);
            LegacyCompucentricRotationWithAxisT.SetAndStore(false);
            LegacyResetBeamShiftToZero.SetAndStore(false);
            LegacyCompensatePrecisionUsingBeamShift.SetAndStore(false);
        }

        /// <summary>
        /// Runs the base action, then writes back each value saved in BeforeMoveAction; a flag that
        /// was unavailable or never stored is left as it is.
        /// </summary>
        protected override void AfterMoveAction()
        {
            base.AfterMoveAction();
            // Return to the default value     
            LegacyUseZYLink.Restore();
            LegacyPretiltedHolderCorrection.Restore();
            LegacyCompucentricRotationWithAxisT.Restore();
            LegacyResetBeamShiftToZero.Restore();
            LegacyCompensatePrecisionUsingBeamShift.Restore();
        }

        /////////////////////////
        /// IBulkStageNavigation
        /////////////////////////
        public void LinkZToElectronWorkingDistance()
        {
            // Always links using the electron view, whatever view type the caller uses elsewhere.
            OMBulkStageNavigation.LinkZToWorkingDistance(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(StageNavigationViewType.Electron));
        }

        public void Unlink()
        {
            OMBulkStageNavigation.Unlink();
        }

        public void Stop()
        {
            OMBulkStageDevice.Stop();
        }

        /// <summary>
        /// Handles three cases. A bulk stage strategy is converted by the base and then given the
        /// bulk stage fields, any other strategy gets the base conversion unchanged, and null
        /// throws NotSupportedException.
        /// </summary>
        protected override Rendario.XT.Instrument.gen.IMoveStrategy NavigationStrategyToMoveStrategy(Applications.SAL.NavigationStrategy parameters, Applications.SAL.StageNavigationViewType viewType)
        {
            Applications.SAL.BulkStageNavigationStrategy bulkStageStrategy = parameters as Applications.SAL.BulkStageNavigationStrategy;

            // For using BulkStageNavigationStrategy, we need to expose additional bulk stage stuff as extensions to the XT parameters
            if (bulkStageStrategy != null)
            {
                // The cast requires the base conversion to return an IBulkStageMoveStrategy; any
                // other result throws InvalidCastException here.
                IBulkStageMoveStrategy bulkStageMoveStrategy = (IBulkStageMoveStrategy)base.NavigationStrategyToMoveStrategy(bulkStageStrategy, viewType);
                bulkStageMoveStrategy.CompucentricRotationWithAxisR = bulkStageStrategy.CompucentricRotation;
                bulkStageMoveStrategy.CompucentricRotationWithAxisT = bulkStageStrategy.CompucentricAlphaTilt;
                // A null or empty region falls back to the sample that ToolSamples reports as
                // active at the time of the call.
                bulkStageMoveStrategy.ToSample = string.IsNullOrEmpty(bulkStageStrategy.Region) ? ToolSamples.ActiveSample : bulkStageStrategy.Region;
                bulkStageMoveStrategy.LimitMoveLengthForInsertableDevices = bulkStageStrategy.LimitMoveLengthForInsertableDevices;
                bulkStageMoveStrategy.AdjustWorkingDistanceWithZMoves = bulkStageStrategy.AdjustElectronWorkingDistanceWithZMoves;
                bulkStageMoveStrategy.CompensatePrecisionUsingBacklashMoves = bulkStageStrategy.CompensatePrecisionUsingBacklashMoves;
                bulkStageMoveStrategy.UseZYLink = bulkStageStrategy.UseZYLink;
                bulkStageMoveStrategy.CompensateSampleTiltDuringZMoves = bulkStageStrategy.CompensateSampleTiltDuringZMoves;

                // These fields are written only when the XT object also implements the V2
                // interface; otherwise they are not carried over.
                if (bulkStageMoveStrategy is IBulkStageMoveStrategyV2 xtMoveStrategy)
                {
                    // V2 core params
                    if (bulkStageStrategy.UseCoarseOnly == true)
                    {
                        // Coarse-only wins when both flags are true, and only a value of true
                        // selects a restricted sub-stage, so null or false on both gives Combined.
                        xtMoveStrategy.XYSubStageStrategy = XYSubStageStrategy.OnlyCoarse;
                    }
                    else if (bulkStageStrategy.UseFineOnly == true)
                    {
                        xtMoveStrategy.XYSubStageStrategy = XYSubStageStrategy.OnlyFine;
                    }
                    else
                    {
                        xtMoveStrategy.XYSubStageStrategy = XYSubStageStrategy.Combined;
                    }

                    // The cap probe and safe move settings are copied only when they hold a value,
                    // so a null leaves whatever the XT object already has.
                    if (bulkStageStrategy.PositionMoveWithCapProbe.HasValue)
                    {
                        xtMoveStrategy.CapProbeAssistedMovesEnabled = bulkStageStrategy.PositionMoveWithCapProbe.Value;
                    }

                    if (bulkStageStrategy.SafeStageMovesEnabled.HasValue)
                    {
                        xtMoveStrategy.SafeStageMovesEnabled = bulkStageStrategy.SafeStageMovesEnabled.Value;
                    }

                    // The enabled flag is always copied, but each angle only when it is not null,
                    // otherwise keeping the XT object's own value.
                    xtMoveStrategy.PretiltedHolderCorrectionEnabled = bulkStageStrategy.PretiltedHolderCorrection;
                    if (bulkStageStrategy.PretiltedHolderCorrectionAngle != null)
                    {
                        xtMoveStrategy.PretiltedHolderCorrectionAngle = bulkStageStrategy.PretiltedHolderCorrectionAngle;
                    }

                    if (bulkStageStrategy.PretiltedHolderCorrectionSurfaceNormalRotationAngle != null)
                    {
                        xtMoveStrategy.PretiltedHolderCorrectionSurfaceNormalRotationAngle = bulkStageStrategy.PretiltedHolderCorrectionSurfaceNormalRotationAngle;
                    }
                }

                return bulkStageMoveStrategy;
            }
            // Have parameters. Wrong type.
            else if (parameters != null)
            {
                // Parameters that are not a bulk stage strategy get the base conversion with no
                // bulk stage fields.
                return base.NavigationStrategyToMoveStrategy(parameters, viewType);
            }
            else
            {
                throw new NotSupportedException("Bulk stage navigation requires bulk stage navigation strategy");
            }
        }
        /// <summary>
        /// Reverses the conversion above. An XT bulk stage move strategy becomes a new SAL bulk
        /// stage strategy filled from both the common and the bulk-specific properties, any other
        /// XT strategy goes to the base conversion, and null throws NotSupportedException.
        /// </summary>
        protected override Applications.SAL.NavigationStrategy MoveStrategyToNavigationStrategy(Rendario.XT.Instrument.gen.IMoveStrategy parameters)
        {
            IBulkStageMoveStrategy bulkStageMoveStrategyServer = parameters as IBulkStageMoveStrategy;
            if (bulkStageMoveStrategyServer != null)
            {
                Applications.SAL.BulkStageNavigationStrategy bulkStageStrategy = new Applications.SAL.BulkStageNavigationStrategy()
                {
                    // From base.NavigationStrategyToMoveStrategy with viewType check
                    BlankEBeamDuringMove = parameters.BlankEBeamDuringMove,
                    BlankIBeamDuringMove = parameters.BlankIBeamDuringMove,
                    CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift,
                    LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(parameters.LimitsEvaluationStrategy),
                    ResetBeamShiftToZero = parameters.ResetBeamShiftToZero,
                    RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters,
                    RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters,
                    // BulkStage Specific members
                    CompucentricRotation = bulkStageMoveStrategyServer.CompucentricRotationWithAxisR,
                    CompucentricAlphaTilt = bulkStageMoveStrategyServer.CompucentricRotationWithAxisT,
                    Region = bulkStageMoveStrategyServer.ToSample,
                    LimitMoveLengthForInsertableDevices = bulkStageMoveStrategyServer.LimitMoveLengthForInsertableDevices,
                    AdjustElectronWorkingDistanceWithZMoves = bulkStageMoveStrategyServer.AdjustWorkingDistanceWithZMoves,
                    CompensatePrecisionUsingBacklashMoves = bulkStageMoveStrategyServer.CompensatePrecisionUsingBacklashMoves,
                    UseZYLink = bulkStageMoveStrategyServer.UseZYLink,
                    CompensateSampleTiltDuringZMoves = bulkStageMoveStrategyServer.CompensateSampleTiltDuringZMoves,
                };

                // Round trip: OnlyCoarse maps to UseCoarseOnly=true and OnlyFine to
                // UseFineOnly=true, and each leaves the other null. Combined maps to both false,
                // which converting forward again maps back to Combined.
                if (parameters is IBulkStageMoveStrategyV2 nativeType)
                {
                    if (nativeType.XYSubStageStrategy == XYSubStageStrategy.OnlyCoarse)
                    {
                        bulkStageStrategy.UseCoarseOnly = true;
                    }
                    else if (nativeType.XYSubStageStrategy == XYSubStageStrategy.OnlyFine)
                    {
                        bulkStageStrategy.UseFineOnly = true;
                    }
                    else
                    {
                        bulkStageStrategy.UseCoarseOnly = false;
                        bulkStageStrategy.UseFineOnly = false;
                    }

                    // A value is copied only when it is not false, so a disabled setting leaves
                    // the SAL field at the new strategy's default; if that default is null,
                    // converting forward again skips the field.
                    if (nativeType.CapProbeAssistedMovesEnabled != false)
                    {
                        bulkStageStrategy.PositionMoveWithCapProbe = nativeType.CapProbeAssistedMovesEnabled;
                    }
                    if (nativeType.SafeStageMovesEnabled != false)
                    {
                        bulkStageStrategy.SafeStageMovesEnabled = nativeType.SafeStageMovesEnabled;
                    }

                    bulkStageStrategy.PretiltedHolderCorrection = nativeType.PretiltedHolderCorrectionEnabled;
                    // Both angles are always wrapped in new Angle objects, so the SAL strategy
                    // gets non-null angles here, although the forward conversion treats null as
                    // not set.
                    bulkStageStrategy.PretiltedHolderCorrectionAngle = new Rendario.Common.Quantities.Angle(nativeType.PretiltedHolderCorrectionAngle);
                    bulkStageStrategy.PretiltedHolderCorrectionSurfaceNormalRotationAngle = new Rendario.Common.Quantities.Angle(nativeType.PretiltedHolderCorrectionSurfaceNormalRotationAngle);
                }

                return bulkStageStrategy;
            }
            else if (parameters != null)
            {
                return base.MoveStrategyToNavigationStrategy(parameters);
            }
            else
            {
                throw new NotSupportedException(@"Bulk stage navigation requires bulk stage move strategy");
            }
        }

        /// <summary>
        /// Casts the base default strategy; any result that is not a BulkStageNavigationStrategy
        /// throws InvalidCastException.
        /// </summary>
        public BulkStageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            return (BulkStageNavigationStrategy)GetDefaultNavigationStrategyBase(viewType);
        }
    }
}
