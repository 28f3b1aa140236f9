/*
 * Exposes microscope optics settings to a WPF view. Each property get reads from
 * IOpticsSettingsService, and each set goes to the service's matching Handle...Change method and
 * then raises PropertyChanged so bindings refresh. Apart from the bio-quantum camera flag, this
 * class stores no setting values itself. Changes that start in the service come back through
 * OnOpticsSettingsChanged, which the constructor subscribes. IsChangeAllowed, built from the
 * linking answers of IMicroscopeSettingsInputOptionsService, feeds the enabled flags and the
 * tooltips. Energy slit width, HT offset and energy shift must pass service validation before they
 * are applied.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Services;
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public partial class OpticsSettingsViewModel : ValidatableViewModel
    {
        #region Private Properties

        private IOpticsSettingsService OpticsSettingsService { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        private IMicroscopeSettingsInputOptionsService InputOptionsService { get; }

        /// <summary>
        /// Kept on this view model and passed into every plasmon-imaging query and change on the
        /// service. Changing it raises IsPlasmonImaging because that getter's result depends on
        /// this flag.
        /// </summary>
        internal bool IsBioQuantumCameraActive
        {
            get => GetProperty();
            set => SetProperty(value, changed: _ => RaisePropertyChanged(nameof(IsPlasmonImaging)));
        }

        #endregion

        #region Public Methods

        public OpticsSettingsViewModel(
            SynchronizationContext synchronizationContext,
            IOpticsSettingsService opticsSettingsService,
            IStatusUpdateService statusUpdateService,
            IInstrumentLockService instrumentLockService,
            IMicroscopeSettingsInputOptionsService inputOptionsService)
            : base(synchronizationContext)
        {
            OpticsSettingsService = opticsSettingsService.ThrowWhenNull();
            StatusUpdateService = statusUpdateService.ThrowWhenNull();
            InputOptionsService = inputOptionsService.ThrowWhenNull();

            // Both commands are wrapped with the instrument lock service given to the constructor.
            // That service is not kept in a field.
            GetOpticsCommand = CreateCommand(opticsSettingsService.GetOptics).WithLockService(instrumentLockService);
            SetOpticsCommand = CreateCommand(SetOpticsAsync).WithLockService(instrumentLockService);

            // Passes both the subscribe and the unsubscribe delegate to DisposableAction, so the
            // OnOpticsSettingsChanged handler is registered together with its matching removal.
            DisposableAction(OpticsSettingsService, o => o.OpticsSettingsChanged += OnOpticsSettingsChanged, o => o.OpticsSettingsChanged -= OnOpticsSettingsChanged);
        }

        public IAsyncRelayCommand SetOpticsCommand { get; }

        public IRelayCommand GetOpticsCommand { get; }

        #endregion

        #region Public Properties

        #region ProbeMode

        /// <summary>
        /// The setter drops a value equal to the service's current mode, so reselecting the same
        /// item makes no HandleProbeModeChange call and raises nothing. SelectedSpotSize uses the
        /// same guard.
        /// </summary>
        public ProbeMode SelectedProbeMode
        {
            get => OpticsSettingsService.CurrentProbeMode;
            set
            {
                if (OpticsSettingsService.CurrentProbeMode == value)
                {
                    return;
                }

                OpticsSettingsService.HandleProbeModeChange(value);
                RaisePropertyChanged(nameof(SelectedProbeMode));
            }
        }

        public IList<ProbeMode> ProbeModeOptions => OpticsSettingsService.ProbeModeOptions;

        public bool IsProbeModeAvailable => InputOptionsService.IsOnRibbon(x => x.OpticsProbeMode);

        public string ProbeModeToolTip => GetTooltipForLinkedInput(Resources.ProbeModeCombo_Tooltip);

        #endregion

        #region SpotSize

        public int SelectedSpotSize
        {
            get => OpticsSettingsService.CurrentSpotSize;
            set
            {
                if (OpticsSettingsService.CurrentSpotSize == value)
                {
                    return;
                }

                OpticsSettingsService.HandleSpotSizeChange(value);
                RaisePropertyChanged(nameof(SelectedSpotSize));
            }
        }

        public IList<int> SpotSizeOptions => OpticsSettingsService.SpotSizeOptions;

        public string SpotSizeToolTip => GetTooltipForLinkedInput(Resources.SpotSizeCombo_Tooltip);

        #endregion

        #region Magnification

        /// <summary>
        /// While the current preset has no magnification, this reads as null and ignores writes. A
        /// null write is dropped. A value that RangeComparer.Compare rates equal to the current one
        /// (result 0) is also dropped. When the current magnification is null, any non-null value
        /// is applied.
        /// </summary>
        public double? SelectedMagnification
        {
            get
            {
                if (!IsMagnificationAvailable)
                {
                    return null;
                }

                return OpticsSettingsService.CurrentMagnification;
            }
            set
            {
                if (!IsMagnificationAvailable)
                {
                    return;
                }

                if (!value.HasValue ||
                    (OpticsSettingsService.CurrentMagnification.HasValue && RangeComparer.Compare(OpticsSettingsService.CurrentMagnification.Value, value.Value) == 0))
                {
                    return;
                }

                OpticsSettingsService.HandleMagnificationChange(value.Value);
                RaisePropertyChanged(nameof(SelectedMagnification));
            }
        }

        /// <summary>
        /// Returns an empty array instead of the service list when magnification is unavailable,
        /// which matches the null SelectedMagnification.
        /// </summary>
        public IList<double> MagnificationOptions
        {
            get
            {
                if (!IsMagnificationAvailable)
                {
                    return Array.Empty<double>();
                }

                return OpticsSettingsService.MagnificationOptions;
            }
        }

        public bool IsMagnificationAvailable => OpticsSettingsService.IsMagnificationAvailableBasedOnCurrentPreset;

        public string MagnificationToolTip => GetTooltipForLinkedInput(Resources.MagnificationComboBox_Tooltip);

        #endregion

        #region Defocus

        /// <summary>
        /// Has no equality guard, so every write reaches HandleDefocusChange and raises Defocus,
        /// even when the value is unchanged.
        /// </summary>
        public double Defocus
        {
            get => OpticsSettingsService.CurrentDefocus;
            set
            {
                OpticsSettingsService.HandleDefocusChange(value);
                RaisePropertyChanged(nameof(Defocus));
            }
        }

        #endregion

        #region Illuminated Area 

        /// <summary>
        /// Forwarded without an equality guard, like Defocus and Intensity.
        /// </summary>
        public double IlluminatedArea
        {
            get => OpticsSettingsService.CurrentIlluminatedArea;
            set
            {
                OpticsSettingsService.HandleIlluminatedAreaChange(value);
                RaisePropertyChanged(nameof(IlluminatedArea));
            }
        }

        public bool IsIlluminatedAreaAvailable => OpticsSettingsService.IsIlluminatedAreaAvailable;

        public string IlluminatedAreaToolTip => GetTooltipForLinkedInput(Resources.IllumArea_Tooltip);

        #endregion

        #region Intensity

        public double Intensity
        {
            get => OpticsSettingsService.CurrentIntensity;
            set
            {
                OpticsSettingsService.HandleIntensityChange(value);
                RaisePropertyChanged(nameof(Intensity));
            }
        }

        public bool IsIntensityAvailable => OpticsSettingsService.IsIntensityAvailable;

        public string IntensityToolTip => GetTooltipForLinkedInput(Resources.Intensity_Tooltip);

        #endregion

        #region InsertEnergySlit

        /// <summary>
        /// The service handles the slit first. Retracting it then turns plasmon imaging off through
        /// the IsPlasmonImaging setter, which acts only if the service still reports plasmon
        /// imaging as on. PlasmonEnabled is raised because it is computed from InsertEnergySlit.
        /// </summary>
        public bool InsertEnergySlit
        {
            get => OpticsSettingsService.IsEnergySlitInserted;
            set
            {
                OpticsSettingsService.HandleInsertEnergySlitChange(value);

                if (!value)
                    IsPlasmonImaging = false;

                RaisePropertyChanged(nameof(InsertEnergySlit));
                RaisePropertyChanged(nameof(PlasmonEnabled));
            }
        }

        public string InsertEnergySlitToolTip => GetTooltipForLinkedInput(Resources.InsertEnergySlit_Tooltip);

        #endregion

        #region EnergySlitWidth

        /// <summary>
        /// Null and invalid values are never sent to the service. ValidateEnergySlitWidth hands the
        /// service's error text to ValidateProperty for this property. HtOffset and EnergyShift
        /// follow the same validate-then-apply pattern.
        /// </summary>
        public double? EnergySlitWidth
        {
            get => OpticsSettingsService.EnergySlitWidth;
            set
            {
                if (value.HasValue && ValidateEnergySlitWidth(value.Value))
                {
                    OpticsSettingsService.HandleEnergySlitWidthChange(value.Value);
                    RaisePropertyChanged(nameof(EnergySlitWidth));
                }
            }
        }

        public string EnergySlitWidthToolTip => GetTooltipForLinkedInput(Resources.EnergySlitWidth_Tooltip);

        #endregion

        public string EnergyShiftToolTip => GetTooltipForLinkedInput(Resources.EnergyShift_Tooltip);

        #region IsPlasmonImaging

        /// <summary>
        /// Both getter and setter pass IsBioQuantumCameraActive to the service. An actual change
        /// raises every property, since IsC2ApertureEnabled, OpticsSettingEnabled and the tooltips
        /// read this value. It then invokes IsPlasmonImagingChanged with the new value.
        /// </summary>
        public bool IsPlasmonImaging
        {
            get => OpticsSettingsService.IsPlasmonImaging(IsBioQuantumCameraActive);
            set
            {
                if (OpticsSettingsService.IsPlasmonImaging(IsBioQuantumCameraActive) == value)
                    return;

                OpticsSettingsService.HandleIsPlasmonImagingChange(value, IsBioQuantumCameraActive);
                RaiseAllPropertiesChanged();
                IsPlasmonImagingChanged?.Invoke(value);
            }
        }

        #endregion

        #region HtOffset

        public double? HtOffset
        {
            get => OpticsSettingsService.HtOffset;
            set
            {
                if (value.HasValue && ValidateHtOffset(value.Value))
                {
                    OpticsSettingsService.HandleHtOffsetChange(value.Value);
                    RaisePropertyChanged(nameof(HtOffset));
                }
            }
        }

        #endregion

        #region EnergyShift

        public double? EnergyShift
        {
            get => OpticsSettingsService.EnergyShift;
            set
            {
                if (value.HasValue && ValidateEnergyShift(value.Value))
                {
                    OpticsSettingsService.HandleEnergyShiftChange(value.Value);
                    RaisePropertyChanged(nameof(EnergyShift));
                }
            }
        }

        #endregion

        #region C2Aperture

        public IList<double> AvailableC2Apertures => OpticsSettingsService.AvailableC2Apertures;

        public double? SelectedC2Aperture
        {
            get => OpticsSettingsService.CurrentC2Aperture;
            set
            {
                // Only a non-null value that differs from the current aperture is applied. This
                // setter raises nothing; this class raises SelectedC2Aperture only in
                // OnOpticsSettingsChanged, when the service reports CurrentC2Aperture.
                if (!value.Equals(OpticsSettingsService.CurrentC2Aperture) && value.HasValue)
                {
                    OpticsSettingsService.HandleC2ApertureChange(value.Value);
                }
            }
        }

        /// <summary>
        /// Plasmon imaging locks the C2 aperture even when the service allows editing it.
        /// </summary>
        public bool IsC2ApertureEnabled =>
            OpticsSettingsService.CanEditC2Aperture && !IsPlasmonImaging;

        public bool IsC2ApertureAvailable => OpticsSettingsService.IsC2ApertureAvailable;

        /// <summary>
        /// There are three cases. When the aperture is disabled, the tooltip is the default text
        /// plus the linked-input note naming the C2 aperture anchor preset. When it is enabled on
        /// that anchor preset, the data-acquisition text names the preset. Otherwise it is the
        /// default text alone.
        /// </summary>
        public string C2ApertureToolTip
        {
            get
            {
                if (!IsC2ApertureEnabled)
                {
                    return $"{Resources.C2Aperture_Default_ToolTipText} {string.Format(Resources.OpticsSettingsRibbonGroupView_LinkedInputTooltipExtra, OpticsSettingsService.GetC2ApertureAnchorPresetDisplayName())}";
                }

                if (InputOptionsService.IsC2ApertureAnchorPreset())
                {
                    return string.Format(Resources.C2Aperture_DataAcquisition_ToolTipText, OpticsSettingsService.GetC2ApertureAnchorPresetDisplayName());
                }

                return Resources.C2Aperture_Default_ToolTipText;
            }
        }

        #endregion

        #region CameraLength

        /// <summary>
        /// Empty while camera length is unavailable, like MagnificationOptions.
        /// </summary>
        public IList<double> CameraLengths
        {
            get
            {
                if (!IsCameraLengthAvailable)
                {
                    return Array.Empty<double>();
                }

                return OpticsSettingsService.CameraLengths;
            }
        }

        /// <summary>
        /// Reads as null and ignores writes while camera length is unavailable. Nullable Equals
        /// compares with the current length, and null or unchanged writes are dropped.
        /// </summary>
        public double? SelectedCameraLength
        {
            get
            {
                if (!IsCameraLengthAvailable)
                {
                    return null;
                }

                return OpticsSettingsService.CurrentCameraLength;
            }
            set
            {
                if (!IsCameraLengthAvailable)
                {
                    return;
                }

                if (!value.Equals(OpticsSettingsService.CurrentCameraLength) && value.HasValue)
                {
                    OpticsSettingsService.HandleCameraLengthChange(value.Value);
                    RaisePropertyChanged(nameof(SelectedCameraLength));
                }
            }
        }

        public bool IsCameraLengthAvailable => OpticsSettingsService.IsCameraLengthAvailable;

        #endregion
        public bool IsEnergySlitAvailable => OpticsSettingsService.IsEftemAvailable;

        public bool IsEnergyShiftAvailable => OpticsSettingsService.IsEnergyShiftAvailable;

        public bool IsDefocusAllowed => OpticsSettingsService.IsDefocusAllowed;

        public bool IsDefocusAvailable => InputOptionsService.IsOnRibbon(x => x.OpticsDefocus);

        public double PlasmonImagingExposureTimeFactor => OpticsSettingsService.PlasmonImagingExposureTimeFactor;

        #region LinkSettings

        /// <summary>
        /// Shown when linking is allowed, or when the current preset is itself the optics anchor,
        /// even if it cannot link.
        /// </summary>
        public bool IsLinkSettingsAvailable => IsLinkSettingsAllowed || InputOptionsService.IsOpticsSettingsAnchorPreset();

        public bool IsLinkSettingsAllowed => InputOptionsService.CanLinkOpticsSettings();

        /// <summary>
        /// Read from the input options service but written through the optics service. Every write
        /// raises all properties because linking changes IsChangeAllowed and every linked-input
        /// tooltip. Only linking (true) posts a notification naming the anchor preset.
        /// </summary>
        public bool AreSettingsLinked
        {
            get => InputOptionsService.IsOpticsSettingsLinked();
            set
            {
                OpticsSettingsService.HandleAreSettingsLinkedChange(value);
                RaiseAllPropertiesChanged();

                if (value)
                {
                    StatusUpdateService.ReportNotification(
                        string.Format(Resources.OpticsSettingsRibbonGroupView_LinkSettingsMessage, OpticsSettingsService.GetLinkAnchorPresetDisplayName()),
                        Resources.OpticsSettingsRibbonGroupView_LinkSettingsLabel);
                }
            }
        }

        /// <summary>
        /// On the anchor preset, the tooltip lists the linked presets sorted by display name. Each
        /// name is prefixed by a new line and "- ", and they are joined with no separator. For
        /// example, the names B and A become "\n- A\n- B" in the format string. On other presets
        /// the tooltip names the anchor to link to.
        /// </summary>
        public string LinkSettingsToolTip
        {
            get
            {
                if (InputOptionsService.IsOpticsSettingsAnchorPreset())
                {
                    if (!AreSettingsLinked)
                    {
                        return Resources.OpticsSettingsRibbonGroupView_LinkSettingsAnchorPresetNotLinkedTooltip;
                    }

                    var presetDisplayNames = OpticsSettingsService.GetLinkedPresetDisplayNames().OrderBy(x => x);
                    return string.Format(
                        Resources.OpticsSettingsRibbonGroupView_LinkSettingsAnchorPresetLinkedTooltip,
                        string.Join(null, presetDisplayNames.Select(x => $"{Environment.NewLine}- {x}")));
                }

                return string.Format(Resources.OpticsSettingsRibbonGroupView_LinkSettingsToAnchorTooltip, OpticsSettingsService.GetLinkAnchorPresetDisplayName());
            }
        }

        /// <summary>
        /// Editing is blocked only on a linked preset that is not the anchor. For example, unlinked
        /// gives true, linked on the anchor gives true, and linked elsewhere gives false.
        /// </summary>
        public bool IsChangeAllowed => !AreSettingsLinked || InputOptionsService.IsOpticsSettingsAnchorPreset();

        /// <summary>
        /// The plasmon toggle also needs the energy slit to be inserted.
        /// </summary>
        public bool PlasmonEnabled => IsChangeAllowed && InsertEnergySlit;

        /// <summary>
        /// Other optics inputs lock while plasmon imaging is on.
        /// </summary>
        public bool OpticsSettingEnabled => IsChangeAllowed && !IsPlasmonImaging;

        #endregion

        #region Events

        public event Action<bool> IsPlasmonImagingChanged;

        /// <summary>
        /// Returns the base text unchanged when editing is allowed. Otherwise it appends the
        /// linked-input note formatted with the link anchor preset's display name.
        /// </summary>
        private string GetTooltipForLinkedInput(string baseToolTip)
        {
            return IsChangeAllowed ? baseToolTip : $"{baseToolTip} {string.Format(Resources.OpticsSettingsRibbonGroupView_LinkedInputTooltipExtra, OpticsSettingsService.GetLinkAnchorPresetDisplayName())}";
        }

        #endregion

        #endregion

        /// <summary>
        /// A null or empty name is a general change. The magnification and camera length lists and
        /// selections are raised explicitly before RaiseAllPropertiesChanged. Only the C2 aperture
        /// and defocus names get targeted refreshes; any other name raises nothing.
        /// </summary>
        private void OnOpticsSettingsChanged(object sender, string e)
        {
            if (string.IsNullOrEmpty(e))
            {
                RaisePropertyChanged(nameof(MagnificationOptions));
                RaisePropertyChanged(nameof(SelectedMagnification));
                RaisePropertyChanged(nameof(CameraLengths));
                RaisePropertyChanged(nameof(SelectedCameraLength));
                RaiseAllPropertiesChanged();
            }
            else if (e.Equals(nameof(OpticsSettingsService.CurrentC2Aperture)))
            {
                RaisePropertyChanged(nameof(SelectedC2Aperture));
            }
            else if (e.Equals(nameof(OpticsSettingsService.CurrentDefocus)))
            {
                RaisePropertyChanged(nameof(Defocus));
            }
        }

        /// <summary>
        /// The service writes its message into error through the out parameter while the first
        /// lambda runs. The second lambda captures the same local, so reading it after validation
        /// returns that message. ValidateHtOffset and ValidateEnergyShift use the same capture.
        /// </summary>
        private bool ValidateEnergySlitWidth(double value)
        {
            var error = string.Empty;

            return ValidateProperty(
                nameof(EnergySlitWidth),
                () => OpticsSettingsService.ValidateEnergySlitWidth(value, out error),
                () => error);
        }

        private bool ValidateHtOffset(double value)
        {
            var error = string.Empty;

            return ValidateProperty(
                nameof(HtOffset),
                () => OpticsSettingsService.ValidateHtOffset(value, out error),
                () => error);
        }

        private bool ValidateEnergyShift(double value)
        {
            var error = string.Empty;

            return ValidateProperty(
                nameof(EnergyShift),
                () => OpticsSettingsService.ValidateEnergyShift(value, out error),
                () => error);
        }
    }
}
