/*
 * Runs auto contrast/brightness for a chosen beam and quad by driving object-model actions and
 * parameters through the session. AutoContrastBrightness keeps one AutoContrastBrightnessSource
 * per (beam, quad) pair, plus caches of region-of-interest and black/white target parameter
 * objects keyed by full object name. A start call picks the quad and finds or builds its source.
 * It may overwrite the black/white targets and writes the region of interest when that is
 * available. It then has the source run the action, restoring the old targets afterwards. The
 * source starts image acquisition around the action when the data source is not already acquiring,
 * and forwards the action's state and progress events.
 */
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.AutoFunctions
{
    internal class AutoContrastBrightness : IAutoContrastBrightness
    {
        readonly string autoContrastBrightnessObjectName;
        readonly ISessionInformation sessionInformation;

        const string acbRegionOfInterestBottomObjectModelName = "RegionOfInterest.PositionBottom";
        const string acbRegionOfInterestLeftObjectModelName = "RegionOfInterest.PositionLeft";
        const string acbRegionOfInterestRightObjectModelName = "RegionOfInterest.PositionRight";
        const string acbRegionOfInterestTopObjectModelName = "RegionOfInterest.PositionTop";

        const string acbBlackTargetObjectModelName = "Parameters.BlackTarget";
        const string acbWhiteTargetObjectModelName = "Parameters.WhiteTarget";

        readonly IImaging imagingFunctionGroup;
        /// <summary>
        /// One source per (beam, quad) pair; Tuple compares by value, so repeated calls with the
        /// same pair reuse one source and its action object.
        /// </summary>
        private Dictionary<Tuple<BeamType, int>, AutoContrastBrightnessSource> autoContrastBrightnessSources = new Dictionary<Tuple<BeamType, int>, AutoContrastBrightnessSource>();
        /// <summary>
        /// Keyed by full parameter name, such as "&lt;ACB action
        /// name&gt;.RegionOfInterest.PositionBottom", so each action's four position parameters are
        /// created once.
        /// </summary>
        Dictionary<string, ObjectModelParameterFloat> regionOfInterestPositions = new Dictionary<string, ObjectModelParameterFloat>();
        /// <summary>
        /// Keyed the same way as the region-of-interest cache, with ".Parameters.BlackTarget" or
        /// ".Parameters.WhiteTarget" appended to the action name.
        /// </summary>
        Dictionary<string, ObjectModelParameterFloat> blackWhiteTargetObjects = new Dictionary<string, ObjectModelParameterFloat>();

        public AutoContrastBrightness(
            ISessionInformation sessionInformation,
            IImaging imagingFunctionGroup,
            string objectModelObjectName)
        {
            this.sessionInformation = sessionInformation;
            this.imagingFunctionGroup = imagingFunctionGroup;
            autoContrastBrightnessObjectName = objectModelObjectName;
        }

        #region IAutoContrastBrightness Members

        /// <summary>
        /// Uses the quad that DefaultQuadIndex derives from the beam's default image data source.
        /// </summary>
        public bool IsRegionOfInterestAvailable(BeamType beamType)
        {
            return IsRegionOfInterestAvailable(beamType, DefaultQuadIndex(beamType));
        }

        public bool IsRegionOfInterestAvailable(BeamType beamType, int quadIndex)
        {
            // Availability of the whole region of interest is judged by the Bottom parameter
            // alone; the call also creates and caches the source for this pair if it is missing.
            return GetRegionOfInterestOM(acbRegionOfInterestBottomObjectModelName, beamType, quadIndex).IsAvailable;
        }

        #endregion

        #region IBeamAction Members

        public void Start(BeamType beamType, Rectangle<Percent> regionOfInterest)
        {
            InternalStart(beamType, regionOfInterest, null);
        }

        public void Start(BeamType beamType, Rectangle<Percent> regionOfInterest, int quadIndex)
        {
            InternalStart(beamType, regionOfInterest, quadIndex);
        }

        public void Start(BeamType beamType, int quadIndex)
        {
            InternalStart(beamType, null, quadIndex);
        }

        public void Start(BeamType beamType) { InternalStart(beamType, null, null); }

        /// <summary>
        /// A null settings object does nothing; no region of interest is passed, so InternalStart
        /// takes the default rectangle and the default quad.
        /// </summary>
        public void Start(BeamActionStartSettings startSettings)
        {
            if (startSettings != null)
            {
                InternalStart(startSettings.BeamType, null, null, startSettings.BlackWhiteTarget, startSettings.ThrowOnException);
            }
        }

        public void Start(QuadSelectionRegionOfInterestBeamActionStartSettings startSettings)
        {
            if (startSettings != null)
            {
                InternalStart(startSettings.BeamType, startSettings.RegionOfInterest, startSettings.QuadIndex,
                                        startSettings.BlackWhiteTarget, startSettings.ThrowOnException);
            }
        }

        /// <summary>
        /// The given targets apply only to this run and are restored afterwards; errors during the
        /// action are logged rather than thrown.
        /// </summary>
        public void Start(BeamType beam, int quadIndex, double blackTarget, double whiteTarget)
        {
            InternalStart(beam, null, quadIndex, new BlackWhiteTarget { BlackTarget = blackTarget, WhiteTarget = whiteTarget }, false);
        }

        public void Stop(BeamType beamType) { Stop(beamType, DefaultQuadIndex(beamType)); }
        /// <summary>
        /// Creates the source if none exists for the pair yet; the source stops the action only
        /// when it reports itself cancellable.
        /// </summary>
        public void Stop(BeamType beamType, int quadIndex)
        {
            var acbSource = ProvideAutoContrastBrightnessSource(beamType, quadIndex);
            acbSource.StopAutoContrastBrightness();
        }

        public IAutoContrastBrightnessSource GetAutoContrastBrightnessSource(BeamType beamType, int quadIndex)
        {
            return ProvideAutoContrastBrightnessSource(beamType, quadIndex);
        }
        #endregion

        #region ObjectModel Access

        /// <summary>
        /// Maps the beam's default image data source index to a 1-based quad number. For example,
        /// electron index 0 gives 1, and ion index 4 gives 4 - 4 + 1 = 1; other beam types keep 1.
        /// </summary>
        private int DefaultQuadIndex(BeamType beamType)
        {
            int defaultStaticQuadIndex = 1;
            // Assume, that DefaultQuadIndex is either 0 or 4 for electron and ion beams.
            int defaultDynamicQuadIndex = imagingFunctionGroup.ImageDataSourceManager.GetDefaultImageDataSourceIndex(beamType);
            // Electron beam starts with beamData.QuadId = 1 whereas ion beam starts with quad idx = 5
            if (beamType == BeamType.Electron) { defaultStaticQuadIndex = defaultDynamicQuadIndex + 1; }
            // Ion data source indices are taken to start at 4, so subtracting 4 turns them into
            // the same 1-based quad numbering as electron.
            if (beamType == BeamType.Ion) { defaultStaticQuadIndex = defaultDynamicQuadIndex - 4 + 1; }
            return defaultStaticQuadIndex;
        }
        /// <summary>
        /// Looks up the image data source on every call, even on a cache hit, before finding or
        /// building the source under the cache lock.
        /// </summary>
        private AutoContrastBrightnessSource ProvideAutoContrastBrightnessSource(BeamType beamType, int quadIndex)
        {
            lock (autoContrastBrightnessSources)
            {
                var iids = imagingFunctionGroup.ImageDataSourceManager.GetImageDataSource(beamType, quadIndex);
                AutoContrastBrightnessSource acbSource;
                if (!autoContrastBrightnessSources.TryGetValue(new Tuple<BeamType, int>(beamType, quadIndex), out acbSource))
                {
                    int acbActionIndex = 0;
                    switch (beamType)
                    {
                        case BeamType.Electron:
                            // Electron quads 1 to 4 map to action indices 0 to 3, giving names
                            // ACB1 to ACB4.
                            acbActionIndex = quadIndex - 1;
                            break;
                        case BeamType.Ion:
                            // Ion quads follow electron; for example, ion quad 1 gives index 4 and
                            // name ACB5. Other beam types fall through with index 0.
                            acbActionIndex = 4 + quadIndex - 1;
                            break;
                    }
                    acbSource = new AutoContrastBrightnessSource(sessionInformation, autoContrastBrightnessObjectName,
                        acbActionIndex, iids);
                    autoContrastBrightnessSources.Add(new Tuple<BeamType, int>(beamType, quadIndex), acbSource);
                }
                return acbSource;
            }
        }

        /// <summary>
        /// Returns the cached target parameter for the source's action, creating it on first use
        /// under the cache lock.
        /// </summary>
        private ObjectModelParameterFloat GetBlackWhiteTargetOM(string targetName, AutoContrastBrightnessSource acbSource)
        {
            lock (blackWhiteTargetObjects)
            {
                var objectName = $"{acbSource.FullAutoContrastBrightnessObjectName}.{targetName}";
                ObjectModelParameterFloat targetOM;
                if (!blackWhiteTargetObjects.TryGetValue(objectName, out targetOM))
                {
                    targetOM = new ObjectModelParameterFloat(sessionInformation, objectName);
                    blackWhiteTargetObjects.Add(objectName, targetOM);
                }
                return targetOM;
            }
        }

        /// <summary>
        /// The source lookup takes its own lock first; only the name lookup and creation run under
        /// the region-of-interest lock.
        /// </summary>
        private ObjectModelParameterFloat GetRegionOfInterestOM(string regionOfInterstName, BeamType beamType, int quadIndex)
        {
            var acbSource = ProvideAutoContrastBrightnessSource(beamType,quadIndex);
            var objectName = $"{acbSource.FullAutoContrastBrightnessObjectName}.{regionOfInterstName}";
            lock (regionOfInterestPositions)
            {
                ObjectModelParameterFloat roiOM;
                if (!regionOfInterestPositions.TryGetValue(objectName, out roiOM))
                {
                    roiOM = new ObjectModelParameterFloat(sessionInformation, objectName);
                    regionOfInterestPositions.Add(objectName, roiOM);
                }
                return roiOM;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Resolves the quad and source, applies the optional targets and region of interest, runs
        /// the action, and restores the targets in the finally block.
        /// </summary>
        private void InternalStart(BeamType beamType,
            Rectangle<Percent>? regionOfInterest, int? quadIndex,
            BlackWhiteTarget blackWhiteTarget = null, bool throwOnException = false)
        {
            // -1.0 marks that no target was overwritten, so the finally block skips restoring it.
            var oldBlackTargetValue = -1.0;
            var oldWhiteTargetValue = -1.0;
            ObjectModelParameterFloat blackTargetOM = null, whiteTargetOM = null;
            try
            {
                // A null quad resolves to the default one for the beam.
                quadIndex = quadIndex ?? DefaultQuadIndex(beamType);
                var intQuadIndex = quadIndex.Value;
                var acbSource = ProvideAutoContrastBrightnessSource(beamType, intQuadIndex);
                if(blackWhiteTarget != null)
                {
                    blackTargetOM = GetBlackWhiteTargetOM(acbBlackTargetObjectModelName, acbSource);
                    whiteTargetOM = GetBlackWhiteTargetOM(acbWhiteTargetObjectModelName, acbSource);
                    // The current targets are read before being overwritten so that the finally
                    // block can put them back.
                    oldBlackTargetValue = blackTargetOM.ActualValue;
                    oldWhiteTargetValue = whiteTargetOM.ActualValue;
                    blackTargetOM.ActualValue = blackWhiteTarget.BlackTarget;
                    whiteTargetOM.ActualValue = blackWhiteTarget.WhiteTarget;
                }
                // Recorded before the default is applied, so the check below can tell an explicit
                // rectangle from a defaulted one.
                var roiSelected = regionOfInterest != null;
                // Without a caller rectangle, the default one is built from Percent values 0, 0, 1
                // and 1.
                regionOfInterest = regionOfInterest ?? new Rectangle<Percent>(new Percent(0), new Percent(0), new Percent(1), new Percent(1));

                // When the parameters are unavailable, a caller-supplied rectangle throws, while a
                // defaulted one is skipped and the action runs without a region of interest.
                if (IsRegionOfInterestAvailable(beamType, intQuadIndex))
                {
                    SetAcbRoiValue(beamType, acbRegionOfInterestBottomObjectModelName, regionOfInterest.Value.Bottom, intQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestLeftObjectModelName, regionOfInterest.Value.Left, intQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestRightObjectModelName, regionOfInterest.Value.Right, intQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestTopObjectModelName, regionOfInterest.Value.Top, intQuadIndex);
                }
                else if (roiSelected)
                {
                    throw new SALException("AutoContrastBrightness.RegionOfInterest is not available.");
                }
                acbSource.PerformAutoContrastBrightness(throwOnException);
            }
            finally
            {
                // Runs even when the action or an earlier step throws, so the original targets
                // come back whenever they were read.
                if (oldBlackTargetValue >= 0) { blackTargetOM.ActualValue = oldBlackTargetValue; }
                if (oldWhiteTargetValue >= 0) { whiteTargetOM.ActualValue = oldWhiteTargetValue; }
            }
        }

        /// <summary>
        /// Each position is written only if its own parameter is available, converted to a ratio
        /// with PercentType.Ratio.
        /// </summary>
        private void SetAcbRoiValue(BeamType beamType, string acbRoiPositionObjectName, Percent percentage, int quadIndex)
        {
            var om = GetRegionOfInterestOM(acbRoiPositionObjectName, beamType, quadIndex);
            if (om.IsAvailable) { om.ActualValue = percentage.GetValue(PercentType.Ratio); }
        }


        #endregion
    }

    internal class AutoContrastBrightnessSource : IAutoContrastBrightnessSource
    {
        public string FullAutoContrastBrightnessObjectName { get; private set; }

        private IImageDataSource imageDataSource;
        private ObjectModelAction acbAction;

        public AutoContrastBrightnessSource(ISessionInformation sessionInfo, string autoContrastBrightnessObjectName,
            int acbActionIndex, IImageDataSource imageDataSource)
        {
            this.imageDataSource = imageDataSource;
            var name = GetAcbActionObjectName(autoContrastBrightnessObjectName, acbActionIndex);
            acbAction = new ObjectModelAction(sessionInfo, name);
            FullAutoContrastBrightnessObjectName = name;
        }

        public void PerformAutoContrastBrightness(bool throwOnError = false)
        {
            // Acquisition is started only when the data source is not already acquiring; this flag
            // also decides whether to stop it in the finally block.
            var sourceAlreadyAcquiring = imageDataSource.GetState() == ImageDataSourceState.Acquiring;
            if (!sourceAlreadyAcquiring)
            {
                this.imageDataSource.StartAcquiring();
            }
            try
            {
                // Waits until the action can be started before starting it.
                acbAction.WaitForStartable();
                acbAction.Start();
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    SalLogger.LogError($"Error on AutoContrastBrightness - exception will be thrown\n{ex}");
                    // The thrown exception has a generic message and no inner exception; the
                    // details are only in the log entry above.
                    throw new ApplicationException("An unidentified error has occurred.");
                }
                else
                {
                    SalLogger.LogError($"Error on AutoContrastBrightness - exception will not be thrown\n{ex}");
                }
            }
            finally
            {
                // Stops only acquisition that this call started, so a source that was already
                // acquiring keeps running.
                if (!sourceAlreadyAcquiring)
                {
                    this.imageDataSource.StopAcquiring();
                }
            }
        }

        public void StopAutoContrastBrightness()
        {
            // Non-cancellable actions are left running and the call returns without effect.
            if (acbAction.IsCancellable())
            {
                this.acbAction.Stop();
            }
        }

        private string GetAcbActionObjectName(string autoContrastBrightnessObjectName, int actionIndex)
        {
            // Accepts indices 0 to 7, which become names ACB1 to ACB8; for example, index 4 gives
            // "<name>.ACB5".
            if (actionIndex < 0 || actionIndex > 7)
            {
                throw new SALAutoFunctionsException("Invalid ACB action index");
            }
            var acbAction = $"{autoContrastBrightnessObjectName}.ACB{actionIndex + 1}";
            return acbAction;
        }

        public event EventHandler<EventArgs<ActionState>> StateChanged
        {
            // Subscriptions pass straight through to the action object, so handlers see its
            // StateChanged events directly.
            add { if (acbAction != null) { this.acbAction.StateChanged += value; } }
            remove { if (acbAction != null) { this.acbAction.StateChanged -= value; } }
        }

        public event EventHandler<EventArgs<int>> ProgressChanged
        {
            add { if (acbAction != null) { this.acbAction.ProgressChanged += value; } }
            remove { if (acbAction != null) { this.acbAction.ProgressChanged -= value; } }
        }
    }
}
