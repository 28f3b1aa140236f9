/*
 * Runs the instrument's automatic contrast and brightness action for a beam and quadrant,
 * optionally with a region of interest and temporary black and white targets.
 * AutoContrastBrightness turns a missing quadrant into a default one. It creates one
 * AutoContrastBrightnessSource per beam and quadrant on first use and caches it, and it caches one
 * float parameter object per full object model name. InternalStart writes the targets and the
 * region-of-interest bounds into the object model, asks the source to run the action, and then
 * puts the previous targets back. AutoContrastBrightnessSource binds to an action object named
 * ACB1 to ACB8, starts image acquisition around the action when it is not already running, and
 * forwards the action's state and progress events.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Imaging;

namespace Rendario.Applications.SAL.AutoFunctions
{
    // ACB Tuple: Beam|Quadrant
    /// <summary>
    /// Autofunction for automatic adjustment of contrast and brightness.
    /// </summary>
    internal class AutoContrastBrightness : IAutoContrastBrightness
    {
        /// <summary>
        /// Base object model name; each source appends .ACBn to it, and all parameters below are
        /// addressed under that combined name.
        /// </summary>
        private readonly string autoContrastBrightnessObjectName;
        private readonly ISessionInformation sessionInformation;
        private readonly IImaging imagingFunctionGroup;

        // ACB Action OM object names
        private const string acbRegionOfInterestBottomObjectModelName = "RegionOfInterest.PositionBottom";
        /// <summary>
        /// The region-of-interest names are relative to a source's full ACB object name and are
        /// joined to it with a dot, e.g. &lt;base&gt;.ACB2.RegionOfInterest.PositionLeft.
        /// </summary>
        private const string acbRegionOfInterestLeftObjectModelName = "RegionOfInterest.PositionLeft";
        private const string acbRegionOfInterestRightObjectModelName = "RegionOfInterest.PositionRight";
        private const string acbRegionOfInterestTopObjectModelName = "RegionOfInterest.PositionTop";
        /// <summary>
        /// Target parameters also live under a source's ACB object; InternalStart overwrites them
        /// only for the duration of one run and then restores them.
        /// </summary>
        private const string acbBlackTargetObjectModelName = "Parameters.BlackTarget";
        private const string acbWhiteTargetObjectModelName = "Parameters.WhiteTarget";

        /// <summary>
        /// Map containing an AutoContrastBrightnessSource for each beam and detector.
        /// The key is a tuple of BeamType and quadrant index
        /// </summary>
        private Dictionary<Tuple<BeamType, int>, AutoContrastBrightnessSource> autoContrastBrightnessSources =
            new Dictionary<Tuple<BeamType,int>,AutoContrastBrightnessSource>();
        /// <summary>
        /// Map containing dynamic objects that represent region of interest values for each beam and detector (ACB configuration target)
        /// </summary>
        private Dictionary<string, ObjectModelParameterFloat> regionOfInterestPositions = 
            new Dictionary<string, ObjectModelParameterFloat>();
        /// <summary>
        /// Map containing dynamic objects that represent black and white targets
        /// </summary>
        private Dictionary<string, ObjectModelParameterFloat> blackWhiteTargetObjects =
            new Dictionary<string, ObjectModelParameterFloat>();

        /// <summary>
        /// Constructor for AutoContrastBrightness
        /// </summary>
        /// <param name="sessionInformation">ISessionInformation</param>
        /// <param name="objectModelObjectName">Name of the base object</param>
        public AutoContrastBrightness(ISessionInformation sessionInformation, IImaging imagingFunctionGroup, string objectModelObjectName)
        {
            this.sessionInformation = sessionInformation;
            this.imagingFunctionGroup = imagingFunctionGroup;
            this.autoContrastBrightnessObjectName = objectModelObjectName;
        }

        /// <summary>
        /// Resolving the default quadrant here also creates and caches the source for that quadrant
        /// if it does not exist yet.
        /// </summary>
        public bool IsRegionOfInterestAvailable(BeamType beamType)
        {
            return this.IsRegionOfInterestAvailable(beamType, DefaultQuadIndex(beamType));
        }

        public bool IsRegionOfInterestAvailable(BeamType beamType, int quadIndex)
        {
            // Availability is judged from the bottom bound alone; the call creates the source and
            // the parameter object on first use.
            return GetRegionOfInterestOM(acbRegionOfInterestBottomObjectModelName, beamType, quadIndex).IsAvailable;
        }

        /// <summary>
        /// A null region or quadrant passed on means full frame or default quadrant; these
        /// overloads keep the current black and white targets and do not ask the action to throw.
        /// </summary>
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
        
        public void Start(BeamType beamType)
        {
            InternalStart(beamType, null, null);
        }

        /// <summary>
        /// Null settings make this do nothing; the region and quadrant are always passed as null,
        /// so the run is full frame on the default quadrant.
        /// </summary>
        public void Start(BeamActionStartSettings startSettings)
        {
            if (startSettings != null)
            {
                InternalStart(startSettings.BeamType, null, null, 
                    startSettings.BlackWhiteTarget, 
                    startSettings.ThrowOnException);
            }
        }

        /// <summary>
        /// Unlike the overload above, this one passes the settings' region of interest and quadrant
        /// through; null settings again do nothing.
        /// </summary>
        public void Start(QuadSelectionRegionOfInterestBeamActionStartSettings startSettings)
        {
            if (startSettings != null)
            {
                InternalStart(startSettings.BeamType, startSettings.RegionOfInterest, 
                              startSettings.QuadIndex, 
                              startSettings.BlackWhiteTarget, 
                              startSettings.ThrowOnException);
            }
        }

        /// <summary>
        /// The two targets are wrapped so they apply to this run only; errors from the action are
        /// logged, not thrown.
        /// </summary>
        public void Start(BeamType beam, int quadIndex, double blackTarget, double whiteTarget)
        {
            InternalStart(beam, null, quadIndex,
                new BlackWhiteTarget()
                {
                    BlackTarget = blackTarget,
                    WhiteTarget = whiteTarget
                }, false);
        }
        
        public void Stop(BeamType beamType)
        {
            this.Stop(beamType, DefaultQuadIndex(beamType));
        }

        public void Stop(BeamType beamType, int quadIndex)
        {
            // Stops only if the action reports it can be cancelled; otherwise the call has no
            // effect.
            ProvideAutoContrastBrightnessSource(beamType, quadIndex).StopAutoContrastBrightness();
        }

        public IAutoContrastBrightnessSource GetAutoContrastBrightnessSource(BeamType beamType, int quadIndex)
        {
            // Returns the cached source, creating it on first request, so callers can subscribe to
            // its events before or after a run.
            return ProvideAutoContrastBrightnessSource(beamType, quadIndex);
        }

        /// <summary>
        /// Maps the default image data source index to a 1-based quadrant: the electron beam adds
        /// 1, the ion beam subtracts 3, and any other beam gets 1. For example, an electron index
        /// of 0 gives quadrant 1 and an ion index of 4 gives quadrant 1.
        /// </summary>
        private int DefaultQuadIndex(BeamType beamType)
        {
            int result = 1;
            int defaultImageDataSourceIndex = imagingFunctionGroup.ImageDataSourceManager.GetDefaultImageDataSourceIndex(beamType);
            if (beamType == BeamType.ElectronBeam)
            {
                result = defaultImageDataSourceIndex + 1;
            }
            if (beamType == BeamType.IonBeam)
            {
                result = defaultImageDataSourceIndex - 3;
            }
            return result;
        }

        private AutoContrastBrightnessSource ProvideAutoContrastBrightnessSource(BeamType beamType, int quadIndex)
        {
            AutoContrastBrightnessSource result;

            // Locking the dictionary's SyncRoot makes lookup and insert one step, so concurrent
            // callers get the same source for a key.
            lock (((System.Collections.ICollection)autoContrastBrightnessSources).SyncRoot)
            {
                // Fetched on every call, even when the source is already cached; it is only used
                // when a new source is built.
                IImageDataSource imageDataSource = imagingFunctionGroup.ImageDataSourceManager.GetImageDataSource(beamType, quadIndex);

                // ACB Tuple: Beam|Quadrant
                if (!autoContrastBrightnessSources.TryGetValue(new Tuple<BeamType, int>(beamType, quadIndex), out result))
                {
                    // Electron quadrants 1 to 4 map to action indexes 0 to 3 and ion quadrants 1
                    // to 4 map to 4 to 7; other beam types keep 0. Example: ion quadrant 2 gives 4
                    // + 2 - 1 = 5, later named ACB6.
                    int acbIndex = 0;

                    switch (beamType)
                    {
                        case BeamType.ElectronBeam:
                            acbIndex = quadIndex - 1;   // Note: The index used for the object does not have the "1 that represents 1st quad 
                            break;
                        case BeamType.IonBeam:
                            acbIndex = 4 + quadIndex - 1;   // Note: The index used for the object does not have the "1 that represents 1st quad 
                            break;
                    }

                    // The constructor throws SALAutoFunctionsException for an index outside 0 to
                    // 7, e.g. electron quadrant 9, so nothing is cached in that case.
                    result = new AutoContrastBrightnessSource(this.sessionInformation, this.autoContrastBrightnessObjectName, acbIndex, imageDataSource);
                    // ACB Tuple: Beam|Quadrant
                    autoContrastBrightnessSources.Add(new Tuple<BeamType, int>(beamType, quadIndex), result);
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps one parameter object per full name such as
        /// &lt;base&gt;.ACB1.Parameters.BlackTarget, reused across runs.
        /// </summary>
        private ObjectModelParameterFloat GetBlackWhiteTargetOM(string targetName, AutoContrastBrightnessSource acbSource)
        {
            ObjectModelParameterFloat result;
            string fullObjectName = string.Format(@"{0}.{1}", acbSource.FullAutoContrastBrightnessObjectName, targetName);
            lock (((System.Collections.ICollection)this.blackWhiteTargetObjects).SyncRoot)
            {
                if (!blackWhiteTargetObjects.TryGetValue(fullObjectName, out result))
                {
                    result = new ObjectModelParameterFloat(this.sessionInformation, fullObjectName);
                    blackWhiteTargetObjects.Add(fullObjectName, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets an ObjectModelParameterFloat object for the specified parameters.
        /// For each combination of regionOfInterestName, beamType, quadIndex there is only one instance of ObjectModelParameterFloat object during
        /// lifetime of this AutoContrastBrightness instance.
        /// </summary>
        /// <param name="regionOfInterstName"></param>
        /// <param name="beamType"></param>
        /// <param name="quadIndex"></param>
        /// <returns></returns>
        private ObjectModelParameterFloat GetRegionOfInterestOM(string regionOfInterstName, BeamType beamType, int quadIndex)
        {
            ObjectModelParameterFloat result;
            // The source is resolved before the region-of-interest lock is taken, so the two
            // dictionary locks are never held at once.
            AutoContrastBrightnessSource autoContrastBrightness = ProvideAutoContrastBrightnessSource(beamType, quadIndex);
            string fullObjectName = string.Format(@"{0}.{1}", 
                autoContrastBrightness.FullAutoContrastBrightnessObjectName, regionOfInterstName);
            lock(((System.Collections.ICollection)this.regionOfInterestPositions).SyncRoot)
            {
                if (!regionOfInterestPositions.TryGetValue(fullObjectName, out result))
                {
                    result = new ObjectModelParameterFloat(this.sessionInformation, fullObjectName);
                    regionOfInterestPositions.Add(fullObjectName, result);
                }
            }
            return result;
        }

        /// <summary>
        /// A null quadrant means the default quadrant, a null region means full frame, and a null
        /// target leaves the current targets untouched.
        /// </summary>
        private void InternalStart(BeamType beamType, Rectangle<Percent>? regionOfInterest, int? quadIndex, 
            BlackWhiteTarget blackWhiteTarget = null, bool throwOnException = false)
        {
            // -1 marks that no target was saved; the finally block restores only saved values of 0
            // or above.
            double acbBlackTargetManipulated = -1;
            double acbWhiteTargetManipulated = -1;
            ObjectModelParameterFloat acbBlackTargetOM = null;
            ObjectModelParameterFloat acbWhiteTargetOM = null;

            try
            {
                // if quadIndex null: default quad
                quadIndex = quadIndex ?? DefaultQuadIndex(beamType);
                int acbQuadIndex = quadIndex.Value;

                AutoContrastBrightnessSource acbSource = ProvideAutoContrastBrightnessSource(beamType, acbQuadIndex);

                if (blackWhiteTarget != null)
                {
                    acbBlackTargetOM = GetBlackWhiteTargetOM(acbBlackTargetObjectModelName, acbSource);
                    acbWhiteTargetOM = GetBlackWhiteTargetOM(acbWhiteTargetObjectModelName, acbSource);
                    // The current values are read before being overwritten, so the finally block
                    // can put them back even if the run throws.
                    acbBlackTargetManipulated = acbBlackTargetOM.ActualValue;
                    acbWhiteTargetManipulated = acbWhiteTargetOM.ActualValue;
                    acbBlackTargetOM.ActualValue = blackWhiteTarget.BlackTarget;
                    acbWhiteTargetOM.ActualValue = blackWhiteTarget.WhiteTarget;
                }

                // Recorded before the default is filled in, because only an explicit region turns
                // an unavailable region of interest into an error.
                bool regionOfInterestPresent = regionOfInterest != null;
                // The default covers the whole frame in fractions: bottom 0, left 0, right 1, top
                // 1.
                regionOfInterest = regionOfInterest ??
                    new Rectangle<Percent>(
                        new Percent(0.0, PercentType.Fraction), // bottom
                        new Percent(0.0, PercentType.Fraction), // left
                        new Percent(1.0, PercentType.Fraction), // right
                        new Percent(1.0, PercentType.Fraction)  // top
                        );

                // Each bound is written only if its own parameter reports that it is available.
                if (this.IsRegionOfInterestAvailable(beamType, acbQuadIndex))
                {
                    SetAcbRoiValue(beamType, acbRegionOfInterestBottomObjectModelName, regionOfInterest.Value.Bottom, acbQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestLeftObjectModelName, regionOfInterest.Value.Left, acbQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestRightObjectModelName, regionOfInterest.Value.Right, acbQuadIndex);
                    SetAcbRoiValue(beamType, acbRegionOfInterestTopObjectModelName, regionOfInterest.Value.Top, acbQuadIndex);
                }
                else
                {
                    // Without an explicit region the run goes ahead with whatever region the
                    // instrument already holds.
                    if (regionOfInterestPresent)
                    {
                        throw new SALException("AutoContrastBrightness.RegionOfInterest is not available.");
                    }
                }

                // Targets and region are written before this call, so the action sees them when it
                // starts.
                acbSource.PerformAutoContrastBrightness(throwOnException);
            }
            finally
            {
                if (acbBlackTargetManipulated >= 0)
                {
                    acbBlackTargetOM.ActualValue = acbBlackTargetManipulated;
                }
                if (acbWhiteTargetManipulated >= 0)
                {
                    acbWhiteTargetOM.ActualValue = acbWhiteTargetManipulated;
                }
            }
        }

        private void SetAcbRoiValue(BeamType beamType, 
            string acbRoiPositionObjectName, Percent percentage, int quadIndex)
        {
            // The value is written in fraction form; a parameter that is not available is skipped
            // without an error.
            ObjectModelParameterFloat acbRoiPosition = GetRegionOfInterestOM(acbRoiPositionObjectName, beamType, quadIndex);
            if (acbRoiPosition.IsAvailable)
            {
                acbRoiPosition.ActualValue = percentage.GetValue(PercentType.Fraction);
            }
        }
    }

    /// <summary>
    /// Abstraction of an ACB "quad", i.e. corresponding to a unique combination of BeamType and quadrant index.
    /// </summary>
    internal class AutoContrastBrightnessSource : IAutoContrastBrightnessSource
    {
        private IImageDataSource imageDataSource;
        /// <summary>
        /// Action bound to &lt;base&gt;.ACBn; the two events below subscribe handlers directly on
        /// it.
        /// </summary>
        private ObjectModelAction acbAction;

        /// <summary>
        /// Adding or removing a handler is forwarded to the underlying action; nothing is stored in
        /// this class.
        /// </summary>
        public event EventHandler<EventArgs<ActionState>> StateChanged
        {
            add
            {
                if (acbAction != null)
                {
                    acbAction.StateChanged += value;
                }
            }
            remove
            {
                if (acbAction != null)
                {
                    acbAction.StateChanged -= value;
                }
            }
        }

        public event EventHandler<EventArgs<int>> ProgressChanged
        {
            add
            {
                if (acbAction != null)
                {
                    acbAction.ProgressChanged += value;
                }
            }
            remove
            {
                if (acbAction != null)
                {
                    acbAction.ProgressChanged -= value;
                }
            }
        }


        /// <summary>
        /// The full name of the ACB ObjectModel object name
        /// </summary>
        public string FullAutoContrastBrightnessObjectName { get; private set; }

        /// <summary>
        /// Constructor for AutoContrastBrightnessSource
        /// </summary>
        /// <param name="imageDataSource">Imaging datasource this ACB uses</param>
        /// <param name="acbActionIndex">Index of the ACB action (typically the quad index, but may be different if there are non-uniform detectors in use)</param>
        public AutoContrastBrightnessSource(ISessionInformation sessionInfo, string autoContrastBrightnessObjectName, int acbActionIndex,
                                            IImageDataSource imageDataSource)
        {
            this.imageDataSource = imageDataSource;

            // An index outside 0 to 7 throws here, before any field depending on the name is set.
            string acbActionObjectName = GetAcbActionObjectName(autoContrastBrightnessObjectName, acbActionIndex);
            this.acbAction = new ObjectModelAction(sessionInfo, acbActionObjectName);
            this.FullAutoContrastBrightnessObjectName = acbActionObjectName;
        }

        /// <summary>
        /// Starts an AutoContrastBrightness execution.
        /// </summary>
        public void PerformAutoContrastBrightness(bool throwOnError = false)
        {
            // The acquisition state is captured so that only acquisition started here is stopped
            // afterwards.
            bool wasImageAcquiring = imageDataSource.GetState() == ImageDataSourceState.Acquiring;

            if (!wasImageAcquiring)
            {
                imageDataSource.StartAcquiring();
            }

            try
            {
                // Any exception from waiting or starting is caught below and handled according to
                // throwOnError.
                acbAction.WaitForStartable();
                acbAction.Start();
            }
            catch (Exception e)
            {
                // With throwOnError the original exception is only logged and replaced by an
                // ApplicationException with a generic message; otherwise the error is logged and
                // swallowed.
                if (throwOnError)
                {
                    SalLogger.LogError(string.Format("Error on AutoContrastBrightness - exception will be thrown\n{0}", e));
                    throw new ApplicationException("An unidentified error has occurred.");
                }
                else
                {
                    SalLogger.LogError(string.Format("Error on AutoContrastBrightness - exception will not be thrown\n{0}", e));
                }
            }
            finally
            {
                // Runs after success and failure alike and returns acquisition to the state it had
                // on entry.
                if (!wasImageAcquiring)
                {
                    imageDataSource.StopAcquiring();
                }
            }
        }

        /// <summary>
        /// Interrupt an ongoing AutoContrastBrightness execution.
        /// </summary>
        public void StopAutoContrastBrightness()
        {
            if (this.acbAction.IsCancellable())
            {
                this.acbAction.Stop();
            }
        }

        /// <summary>
        /// Valid indexes 0 to 7 yield ACB1 to ACB8; for example index 0 gives &lt;base&gt;.ACB1.
        /// </summary>
        private string GetAcbActionObjectName(string autoContrastBrightnessObjectName, int actionIndex)
        {
            if ((actionIndex < 0) || (actionIndex > 7))
            {
                throw new SALAutoFunctionsException("Invalid ACB action index");
            }

            // SAL uses 1 based index!
            return string.Format("{0}.ACB{1}", autoContrastBrightnessObjectName, actionIndex + 1);
        }
    }
}
