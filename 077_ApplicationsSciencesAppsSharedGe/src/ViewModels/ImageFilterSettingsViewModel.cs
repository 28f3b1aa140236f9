/*
 * Presents the image filter parameters (wavelength limits, their sigmas, Hanning window, median
 * filter, tapering and zero suppression) for binding, and keeps no copy of them: every getter
 * reads from IImageFilterSettingsService and every setter hands the value back to it. The four
 * numeric setters first run the service's matching validation, and forward the value and raise a
 * change notice only if that check passes. When a preset changes or the config repository reports
 * changed filter settings, all properties are raised at once so bound controls re-read the
 * service. Those two event subscriptions are registered through DisposableAction together with
 * their matching removals.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types;
using Rendario.Applications.Common.Omp.Interface;
using static Rendario.Applications.Common.Services.ImageFiltersSettings;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public sealed class ImageFilterSettingsViewModel : ValidatableViewModel
    {
        /// <summary>
        /// Filled by the out parameter of whichever service validation ran last, and read back by
        /// Validate as the error text; the four numeric properties share this one field.
        /// </summary>
        private string _error;

        private IImageFilterSettingsService ImageFilterSettingsService { get; }
        
        private IImageFiltersPresetService ImageFiltersPresetService { get; }
        
        private IImageFiltersConfigRepository ImageFilterConfingRepository { get; }
        
        /// <summary>
        /// Evaluated once when the instance is created, so a later change of instrument mode is not
        /// reflected here.
        /// </summary>
        public bool IsInstrumentInStemMode { get; } =
            OmpFactory.Instrument.Mode == InstrumentMode.InstrumentModeSTEM;

        public ImageFilterSettingsViewModel(SynchronizationContext synchronizationContext,
            [NotNull]IImageFilterSettingsService imageFilterSettingsService,
            [NotNull]IImageFiltersPresetService imageFiltersPresetService, [NotNull]IImageFiltersConfigRepository imageFiltersConfigRepository)
            : base(synchronizationContext)
        {
            ImageFilterSettingsService = imageFilterSettingsService ?? throw new ArgumentNullException(nameof(imageFilterSettingsService));
            ImageFiltersPresetService = imageFiltersPresetService ?? throw new ArgumentNullException(nameof(imageFiltersPresetService));
            ImageFilterConfingRepository = imageFiltersConfigRepository ?? throw new ArgumentNullException(nameof(imageFiltersConfigRepository));
            
            DisposableAction(SubscribeEvents, UnsubscribeEvents);
        }

        public double LongestWaveLength
        {
            get => ImageFilterSettingsService.LongestWaveLength;
            set
            {
                // The lambda receives the property name and the value from Validate; when the
                // check fails the setter returns before the service is told, so the getter still
                // yields the service's current value.
                if (!Validate(value, nameof(LongestWaveLength), (w, d) => ImageFilterSettingsService.ValidateLongestWaveLength(w, d, out _error)))
                {
                    return;    
                }
                // The service is updated before the notice is raised, so a binding that re-reads
                // on the notice gets the new value.
                ImageFilterSettingsService.HandleLongestWaveLengthChange(value);
                RaisePropertyChanged(nameof(LongestWaveLength));
            }
        }
        
        public double LongestWaveSigma
        {
            get => ImageFilterSettingsService.LongestWaveSigma;
            set
            {
                if (!Validate(value, nameof(LongestWaveSigma), (w, d) => ImageFilterSettingsService.ValidateLongestWaveSigma(w, d, out _error)))
                {
                    return;    
                }
                ImageFilterSettingsService.HandleLongestWaveSigmaChange(value);
                RaisePropertyChanged(nameof(LongestWaveSigma));
            }
        }
        
        public double ShortestWaveLength
        {
            get => ImageFilterSettingsService.ShortestWaveLength;
            set
            {
                if (!Validate(value, nameof(ShortestWaveLength), (w, d) => ImageFilterSettingsService.ValidateShortestWaveLength(w, d, out _error)))
                {
                    return;    
                }
                ImageFilterSettingsService.HandleShortestWaveLengthChange(value);
                RaisePropertyChanged(nameof(ShortestWaveLength));
            }
        }
        
        public double ShortestWaveSigma
        {
            get => ImageFilterSettingsService.ShortestWaveSigma;
            set
            {
                if (!Validate(value, nameof(ShortestWaveSigma), (w, d) => ImageFilterSettingsService.ValidateShortestWaveSigma(w, d, out _error)))
                {
                    return;    
                }
                ImageFilterSettingsService.HandleShortestWaveSigmaChange(value);
                RaisePropertyChanged(nameof(ShortestWaveSigma));
            }
        }

        /// <summary>
        /// The boolean and tapering settings skip validation and go straight to the service.
        /// </summary>
        public bool HanningWindow
        {
            get => ImageFilterSettingsService.HanningWindow;
            set
            {
                ImageFilterSettingsService.HandleHanningWindowChange(value);
                RaisePropertyChanged(nameof(HanningWindow));
            }
        }
        
        public bool MedianFilter
        {
            get => ImageFilterSettingsService.MedianFilter;
            set
            {
                ImageFilterSettingsService.HandleMedianFilterChange(value);
                RaisePropertyChanged(nameof(MedianFilter));
            }
        }
        
        public TaperWidth Tapering
        {
            get => ImageFilterSettingsService.Tapering;
            set
            {
                ImageFilterSettingsService.HandleTaperingChange(value);
                RaisePropertyChanged(nameof(Tapering));
            }
        }
        
        /// <summary>
        /// The choices offered for Tapering, read from the service on each access.
        /// </summary>
        public System.Collections.Generic.IList<TaperWidth> TaperingItems =>
            ImageFilterSettingsService.TaperingItems;
        
        public bool SuppressZero
        {
            get => ImageFilterSettingsService.SuppressZero;
            set
            {
                ImageFilterSettingsService.HandleSuppressZeroChange(value);
                RaisePropertyChanged(nameof(SuppressZero));
            }
        }

        /// <summary>
        /// Adapts a service check that takes (name, value) into the delegate form ValidateProperty
        /// expects; the error supplier returns _error, which the check has just written through its
        /// out parameter.
        /// </summary>
        private bool Validate(double value, string propertyName, Func<string, double, bool> validation)
        {
            return ValidateProperty(propertyName, () => validation(propertyName, value), () => _error, true);
        }

        /// <summary>
        /// Referenced only as a PresetChanged handler in SubscribeEvents.
        /// </summary>
        [SuppressMessage("Roslynator", "RCS1213:Remove unused member declaration.", Justification = "It is used nonetheless.")]
        private void OnPresetChanged(object sender, EventArgs e)
        {
            // A preset can alter every filter value at once, so all properties are raised rather
            // than one by one.
            RaiseAllPropertiesChanged();
        }
        
        /// <summary>
        /// Referenced only as a FilterSettingsChanged handler in SubscribeEvents.
        /// </summary>
        [SuppressMessage("Roslynator", "RCS1213:Remove unused member declaration.", Justification = "It is used nonetheless.")]
        private void OnFilterSettingsChanged(object sender, EventArgs e)
        {
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Each handler added here is removed in UnsubscribeEvents; the two must stay in step.
        /// </summary>
        private void SubscribeEvents()
        {
            ImageFiltersPresetService.PresetChanged += OnPresetChanged;
            ImageFilterConfingRepository.FilterSettingsChanged += OnFilterSettingsChanged;
        }

        private void UnsubscribeEvents()
        {
            ImageFiltersPresetService.PresetChanged -= OnPresetChanged;
            ImageFilterConfingRepository.FilterSettingsChanged -= OnFilterSettingsChanged;
        }

        
    }
}
