/*
 * Gives access to the auto-stigmation parameters and runs the stigmator for a chosen beam and,
 * optionally, a quad index. The constructor binds eight parameter wrappers by full object-model
 * path. Their relative names all start with "AutoStigmatorE", so they address the same objects
 * whatever beam type is later passed to Start. Start, Stop and GetImages go through
 * ProvideAutoStigmationSource. That method creates an AutoStigmationSource the first time a (beam,
 * quad index) pair is used and caches it, so later calls with the same pair share one action
 * object and one image collection.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.AutoFunctions
{
    internal class AutoStigmation : IAutoStigmation
    {
        // auto stigmation objects Model name
        private const string autoStigPerformFullSweepObjectModelName = @"AutoStigmatorE.PerformFullSweep";
        private const string autoStigUseCurrentStigAsCenterObjectModelName = @"AutoStigmatorE.UseCurrentStigAsCenter";
        private const string autoStigdwellTimeObjectModelName = @"AutoStigmatorE.DwellTime";
        private const string autoStigCalcRangeMultipleObjectModelName = @"AutoStigmatorE.AutoCalcRangeMultiple";
        private const string autoStigfocusPointsObjectModelName = @"AutoStigmatorE.StigPoints";
        private const string autoStigAutoCalcRangeMultipleFineObjectModelName = @"AutoStigmatorE.AutoCalcRangeMultipleFine";
        private const string autoStigStigPointsFineObjectModelName = @"AutoStigmatorE.StigPointsFine";
        private const string autoStigReuseCurrentDwellObjectModelName = @"AutoStigmatorE.ReuseCurrentDwell";

        #region Fields
        /// <summary>
        /// Root path, for example "Instrument.AutoFunctions.AutoStigmators" when built by the
        /// function group. Both the parameter wrappers and every cached source are resolved under
        /// it.
        /// </summary>
        private readonly string autoStigmationObjectName;
        private readonly ISessionInformation sessionInfo;
        /// <summary>
        /// Supplies the ImageDataSourceManager that GetImageDataSource uses to pick the image
        /// source for each beam and quad.
        /// </summary>
        private readonly IImaging imagingFunctionGroup;

        // auto stig objects
        private IAutoStigmationPerformFullSweep autoStigPerformFullSweepObjectModelObject;
        private IAutoStigmationUseCurrentStigAsCenter autoStigUseCurrentStigAsCenterObjectModelObject;
        private IAutoStigmationDwellTime autoStigdwellTimeObjectModelObject;
        private IAutoStigmationAutoCalcRangeMultiple autoStigCalcRangeMultipleObjectModelObject;
        private IAutoStigmationFocusPoints autoStigfocusPointsObjectModelObject;
        private IAutoStigmationFineRangeMultiplier autoStigAutoCalcRangeMultipleFineObjectModelObject;
        private IAutoStigmationStigmationPointsFine autoStigStigPointsFineObjectModelObject;
        private IAutoStigmationReuseCurrentDwell autoStigReuseCurrentDwellObjectModelObject;
        #endregion

        /// <summary>
        /// The key pairs a beam type with an optional quad index, where null means the beam's
        /// default image data source. Tuple compares by value, so (Ion, null) and (Ion, 2) are
        /// separate entries with separate sources. It is read and written only inside the lock in
        /// ProvideAutoStigmationSource.
        /// </summary>
        private readonly Dictionary<Tuple<BeamType, int?>, AutoStigmationSource> autoStigmationSources = new Dictionary<Tuple<BeamType, int?>, AutoStigmationSource>();

        #region Construction
        public AutoStigmation(ISessionInformation sessionInfo, IImaging imagingFunctionGroup, string objectModelObjectName)
        {            
            this.sessionInfo = sessionInfo;
            this.imagingFunctionGroup = imagingFunctionGroup;
            this.autoStigmationObjectName = objectModelObjectName;            

            // autostig full seep      
            string autoStigPerformFullSweepObjectName = $"{this.autoStigmationObjectName}.{autoStigPerformFullSweepObjectModelName}";
            // Each wrapper is bound to the full path, for example
            // "Instrument.AutoFunctions.AutoStigmators.AutoStigmatorE.PerformFullSweep".
            this.autoStigPerformFullSweepObjectModelObject = new AutoStigmationPerformFullSweep(this.sessionInfo, autoStigPerformFullSweepObjectName);
            // auto stig current as center      
            string autoStigUseCurrentStigAsCenterObjectName = $"{this.autoStigmationObjectName}.{autoStigUseCurrentStigAsCenterObjectModelName}";
            this.autoStigUseCurrentStigAsCenterObjectModelObject = new AutoStigmationUseCurrentStigAsCenter(this.sessionInfo, autoStigUseCurrentStigAsCenterObjectName);
            // autostig dwell time      
            string autoStigdwellTimeObjectName = $"{this.autoStigmationObjectName}.{autoStigdwellTimeObjectModelName}";
            this.autoStigdwellTimeObjectModelObject = new AutoStigmationDwellTime(this.sessionInfo, autoStigdwellTimeObjectName);
            // auto stig calc range multiple                
            string autoStigCalcRangeMultipleObjectName = $"{this.autoStigmationObjectName}.{autoStigCalcRangeMultipleObjectModelName}";
            this.autoStigCalcRangeMultipleObjectModelObject = new AutoStigmationAutoCalcRangeMultiple(this.sessionInfo, autoStigCalcRangeMultipleObjectName);
            // auto stig focuspoints                 
            string autoStigfocusPointsObjectName = $"{this.autoStigmationObjectName}.{autoStigfocusPointsObjectModelName}";
            this.autoStigfocusPointsObjectModelObject = new AutoStigmationFocusPoints(this.sessionInfo, autoStigfocusPointsObjectName);
            // auto stig fine calc range multiple                
            string autoStigAutoCalcRangeMultipleFineObjectName = $"{this.autoStigmationObjectName}.{autoStigAutoCalcRangeMultipleFineObjectModelName}";
            this.autoStigAutoCalcRangeMultipleFineObjectModelObject = new AutoStigmationFineRangeMultiplier(this.sessionInfo, autoStigAutoCalcRangeMultipleFineObjectName);
            // auto stig fine stigpoints                
            string autoStigStigPointsFineObjectName = $"{this.autoStigmationObjectName}.{autoStigStigPointsFineObjectModelName}";
            this.autoStigStigPointsFineObjectModelObject = new AutoStigmationStigmationPointsFine(this.sessionInfo, autoStigStigPointsFineObjectName);
            // auto stig reuse current dwell time                
            string autoStigReuseCurrentDwellObjectName = $"{this.autoStigmationObjectName}.{autoStigReuseCurrentDwellObjectModelName}";
            this.autoStigReuseCurrentDwellObjectModelObject = new AutoStigmationReuseCurrentDwell(this.sessionInfo, autoStigReuseCurrentDwellObjectName);         
        }
        #endregion

        /// <summary>
        /// Returns null when the source has no image collection or the collection is empty.
        /// </summary>
        public IList<AdornedImage> GetImages(BeamType beamType)
        {
            return ProvideAutoStigmationSource(beamType).GetImages();
        }

        /// <summary>
        /// Uses the default image data source, and errors from the action are only logged, not
        /// thrown.
        /// </summary>
        public void Start(BeamType beamType)
        {
            ProvideAutoStigmationSource(beamType).PerformAutoStigmation();
        }

        /// <summary>
        /// The settings' ThrowOnException becomes throwOnError, so failures surface as a generic
        /// ApplicationException.
        /// </summary>
        public void Start(BeamActionStartSettings startSettings)
        {
            ProvideAutoStigmationSource(startSettings.BeamType).PerformAutoStigmation(startSettings.ThrowOnException);
        }

        /// <summary>
        /// The quad index selects a specific image data source. Its cached source is distinct from
        /// the one used by Start(beamType).
        /// </summary>
        public void Start(BeamType beamType, int quadIndex)
        {
            ProvideAutoStigmationSource(beamType, quadIndex).PerformAutoStigmation();
        }

        /// <summary>
        /// If no source exists yet for this beam, one is created and cached first, and then Stop is
        /// applied to its new action object.
        /// </summary>
        public void Stop(BeamType beamType)
        {
            ProvideAutoStigmationSource(beamType).StopAutoStigmation();            
        }

        public void Stop(BeamType beamType, int quadIndex)
        {
            ProvideAutoStigmationSource(beamType, quadIndex).StopAutoStigmation();
        }

        private AutoStigmationSource ProvideAutoStigmationSource(BeamType beamType, int? quadIndex = null)
        {
            AutoStigmationSource autoStigSource;

            // The lock makes concurrent callers with the same key receive the same instance
            // instead of adding the key twice.
            lock (this.autoStigmationSources)
            {
                // The data source is looked up on every call, even when the cache already holds a
                // source. If the lookup throws, the cache is left untouched.
                var autoStigImageDataSource = GetImageDataSource(beamType, quadIndex);

                if (!this.autoStigmationSources.TryGetValue(Tuple.Create(beamType, quadIndex), out autoStigSource))
                {
                    // The constructor throws for beam types other than Electron and Ion. In that
                    // case nothing is added, so a later call with the same key tries again.
                    autoStigSource = new AutoStigmationSource(this.sessionInfo, this.autoStigmationObjectName, beamType, autoStigImageDataSource);
                    this.autoStigmationSources.Add(Tuple.Create(beamType, quadIndex), autoStigSource);
                }
            }

            return autoStigSource;
        }

        private IImageDataSource GetImageDataSource(BeamType beamType, int? quadIndex)
        {
            IImageDataSource autoStigImageDataSource;
            // A null index selects the beam's default data source; otherwise the index is passed
            // on as a plain int.
            if (!quadIndex.HasValue)
            {
                autoStigImageDataSource = this.imagingFunctionGroup.ImageDataSourceManager.GetDefaultImageDataSource(beamType);
            }
            else
            {
                autoStigImageDataSource = this.imagingFunctionGroup.ImageDataSourceManager.GetImageDataSource(beamType, (int)quadIndex);
            }
            return autoStigImageDataSource;
        }

        #region IAutoStigmation implementation
        /// <summary>
        /// This and the following properties return the wrappers created in the constructor, which
        /// stay fixed for the life of the object.
        /// </summary>
        public IAutoStigmationAutoCalcRangeMultiple AutoCalcRangeMultiple => this.autoStigCalcRangeMultipleObjectModelObject;

        public IAutoStigmationDwellTime DwellTime => this.autoStigdwellTimeObjectModelObject;

        public IAutoStigmationFineRangeMultiplier FineRangeMultiplier => this.autoStigAutoCalcRangeMultipleFineObjectModelObject;

        public IAutoStigmationFocusPoints FocusPoints => this.autoStigfocusPointsObjectModelObject;

        public IAutoStigmationPerformFullSweep PerformFullSweep => this.autoStigPerformFullSweepObjectModelObject;

        public IAutoStigmationReuseCurrentDwell ReuseCurrentDwell => this.autoStigReuseCurrentDwellObjectModelObject;

        public IAutoStigmationStigmationPointsFine StigmationPointsFine => this.autoStigStigPointsFineObjectModelObject;

        public IAutoStigmationUseCurrentStigAsCenter UseCurrentStigAsCenter => this.autoStigUseCurrentStigAsCenterObjectModelObject;
        #endregion
    }
}
