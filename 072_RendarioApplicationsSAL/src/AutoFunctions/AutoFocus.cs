using Rendario.Common.Metadata;
using Rendario.Imaging;
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.AutoFunctions
{
    class AutoFocus : IAutofocus
    {
        private const string autoFocusCalcRangeMultipleObjectModelName = "AutoFocusE.AutoCalcRangeMultiple";
        private const string autoFocusdwellTimeObjectModelName = "AutoFocusE.DwellTime";
        private const string autoFocusfocusPointsObjectModelName = "AutoFocusE.FocusPoints";
        private const string autoFocusReuseCurrentDwellObjectModelName = "AutoFocusE.ReuseCurrentDwell";

        string autoFocusObjectName;
        ISessionInformation sessionInfo;
        IImaging imagingFunctionGroup;
        IAutoFocusAutoCalcRangeMultiple autoFocusCalcRangeMultipleObjectModelObject;
        IAutoFocusDwellTime autoFocusdwellTimeObjectModelObject;
        IAutoFocusFocusPoints autoFocusfocusPointsObjectModelObject;
        IAutoFocusReuseCurrentDwell autoFocusReuseCurrentDwellObjectModelObject;

        /// <summary>
        /// The key holds a nullable quad, so a call without a quad and one with an explicit quad
        /// get separate cache entries even when both resolve to the same data source.
        /// </summary>
        Dictionary<Tuple<BeamType, int?>, AutoFocusSource> autoFocusSources = new Dictionary<Tuple<BeamType, int?>, AutoFocusSource>();
        public AutoFocus(ISessionInformation sessionInfo,
            IImaging imagingFunctionGroup,
            string objectModelObjectName)
        {
            this.sessionInfo = sessionInfo;
            this.imagingFunctionGroup = imagingFunctionGroup;
            autoFocusObjectName = objectModelObjectName;

            var autoFocusCalcRangeMultipleObjectModelName = $"{objectModelObjectName}.{AutoFocus.autoFocusCalcRangeMultipleObjectModelName}";
            autoFocusCalcRangeMultipleObjectModelObject = new AutoFocusAutoCalcRangeMultiple(sessionInfo, autoFocusCalcRangeMultipleObjectModelName);

            var autoFocusDwellTimeObjectModelName = $"{objectModelObjectName}.{autoFocusdwellTimeObjectModelName}";
            autoFocusdwellTimeObjectModelObject = new AutoFocusDwellTime(sessionInfo, autoFocusDwellTimeObjectModelName);

            var autoFocusFocusPointsObjectModelName = $"{objectModelObjectName}.{autoFocusfocusPointsObjectModelName}";
            autoFocusfocusPointsObjectModelObject = new AutoFocusFocusPoints(sessionInfo, autoFocusFocusPointsObjectModelName);

            var autoFocusReuseCurrentDwellObjectModelName = $"{objectModelObjectName}.{AutoFocus.autoFocusReuseCurrentDwellObjectModelName}";
            autoFocusReuseCurrentDwellObjectModelObject = new AutoFocusReuseCurrentDwell(sessionInfo, autoFocusReuseCurrentDwellObjectModelName);
        }
        public void Start(BeamType beamType) { ProvideAutoFocusSource(beamType).PerformAutoFocus(false); }
        /// <summary>
        /// Uses the default image data source for the beam and passes the settings'
        /// ThrowOnException flag through.
        /// </summary>
        public void Start(BeamActionStartSettings startSettings) { ProvideAutoFocusSource(startSettings.BeamType).PerformAutoFocus(startSettings.ThrowOnException); }
        public void Start(BeamType beamType, int quadIndex) { ProvideAutoFocusSource(beamType, quadIndex).PerformAutoFocus(false); }
        public void Stop(BeamType beamType) { ProvideAutoFocusSource(beamType).StopAutoFocus(); }
        public void Stop(BeamType beamType, int quadIndex) { ProvideAutoFocusSource(beamType, quadIndex).StopAutoFocus(); }
        /// <summary>
        /// Images come from the source for the beam's default image data source only.
        /// </summary>
        public IList<AdornedImage> GetImages(BeamType beamType) { return ProvideAutoFocusSource(beamType).GetImages(); }

        /// <summary>
        /// The image data source is looked up under the lock on every call, even when the source is
        /// already cached.
        /// </summary>
        private AutoFocusSource ProvideAutoFocusSource(BeamType beamType, int? quadIndex = null)
        {
            AutoFocusSource afSource = null;
            lock (autoFocusSources)
            {
                var iids = GetImageDataSource(beamType, quadIndex);
                if (!autoFocusSources.TryGetValue(Tuple.Create(beamType, quadIndex), out afSource))
                {
                    
                    // Only the beam type and the resolved data source go into the source; the quad
                    // itself is used only in the cache key.
                    afSource = new AutoFocusSource(sessionInfo, 
                        autoFocusObjectName, 
                        beamType, 
                        iids);
                    // Tuple.Create with the same beam and nullable quad matches this entry on
                    // later lookups.
                    autoFocusSources.Add(Tuple.Create(beamType, quadIndex), afSource);
                }
            }
            return afSource;
        }

        /// <summary>
        /// With no quad, the manager's default data source for the beam is used; otherwise the
        /// manager's quad-specific lookup is used.
        /// </summary>
        private IImageDataSource GetImageDataSource(BeamType beamType, int? quadIndex)
        {
            IImageDataSource iids;
            if (!quadIndex.HasValue)
            {
                iids = imagingFunctionGroup.ImageDataSourceManager.GetDefaultImageDataSource(beamType);
            }
            else
            {
                iids = imagingFunctionGroup.ImageDataSourceManager.GetImageDataSource(beamType, quadIndex.Value);
            }
            return iids;
        }

        /// <summary>
        /// Each property returns the instance built once in the constructor.
        /// </summary>
        public IAutoFocusAutoCalcRangeMultiple AutoCalcRangeMultiple
        {
            get { return autoFocusCalcRangeMultipleObjectModelObject; }
        }
        public IAutoFocusDwellTime DwellTime
        {
            get { return autoFocusdwellTimeObjectModelObject; }
        }
        public IAutoFocusFocusPoints FocusPoints
        {
            get { return autoFocusfocusPointsObjectModelObject; }
        }
        public IAutoFocusReuseCurrentDwell ReuseCurrentDwell
        {
            get { return autoFocusReuseCurrentDwellObjectModelObject; }
        }
    }
}
