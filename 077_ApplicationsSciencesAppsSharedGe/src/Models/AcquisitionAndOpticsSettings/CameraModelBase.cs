/*
 * Acts as the shared base for camera models. It reads and writes camera settings through the
 * microscope configuration repository and handles binning, readout area, detector mode and
 * exposure time. The constructor rejects null dependencies, wraps the status service in a caching
 * wrapper and subscribes to preset-change and setting-change events; Dispose removes those
 * subscriptions and disposes the wrapper. When this camera becomes the selected one, or the preset
 * changes while it is selected, subclasses are notified through OnCameraModelLoaded and the
 * CameraModelLoaded event. The readout area is stored both as a rectangle and as its name, and it
 * is recomputed after binning or the camera selection changes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Dispose;
using static JalsaFen.Core.Utilities.Extensions.GenericsUtils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public abstract class CameraModelBase : DisposableObjectBase, ICamera
    {
        /// <summary>
        /// HandleSelected uses this wrapper to batch status updates, and StatusUpdateService
        /// exposes the wrapper to subclasses.
        /// </summary>
        private readonly ICachedStatusUpdateService cachedStatusUpdateService;
        public event System.EventHandler<string> CameraSettingValueRevised;
        /// <summary>
        /// This field caches the commercial name so the microscope service is queried once. A null
        /// answer leaves it unset, so the service is queried again on the next read.
        /// </summary>
        private string _commercialName;
        /// <summary>
        /// These are the ten default exposure choices returned by ExpTimeValueList unless a
        /// subclass overrides it.
        /// </summary>
        private readonly double[] predefinedExpTimeValues = { 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 40, 60 };

        private static T ThrowWhenNull<T>(T instance, string name) where T : class => instance.ThrowWhenNull(name);

        protected CameraModelBase(
            ICameraDetector cameraDetector,
            IMicroscopeConfigRepository configRepository,
            IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService)
        {
            CameraDetector = ThrowWhenNull(cameraDetector, nameof(cameraDetector));
            ConfigRepository = ThrowWhenNull(configRepository, nameof(configRepository));
            MicroscopeService = ThrowWhenNull(microscopeService, nameof(microscopeService));
            // Status updates from subclasses go through this wrapper, so they can be held back
            // inside a CacheStatusUpdates scope.
            cachedStatusUpdateService = new CachedStatusUpdateService(ThrowWhenNull(statusUpdateService, nameof(statusUpdateService)));
            Log = new LogMessage("GeneralTem.UserInterfaceWpf", GetType());

            // Both handlers keep this model reachable from the repository until Dispose(true)
            // removes them.
            configRepository.CurrentPresetChanged += OnCurrentPresetChanged;
            configRepository.SettingChanged += OnMicroscopeSettingChanged;
        }

        protected IMicroscopeConfigRepository ConfigRepository { get; }

        protected IMicroscopeService MicroscopeService { get; }

        protected IStatusUpdateService StatusUpdateService => cachedStatusUpdateService;

        protected ILogMessage Log { get; }

        public event System.EventHandler CameraModelLoaded;

        protected override void Dispose(bool disposing)
        {
            // This guard makes a second Dispose call do nothing, so handlers are not removed twice
            // and the wrapper is not disposed twice.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                ConfigRepository.CurrentPresetChanged -= OnCurrentPresetChanged;
                ConfigRepository.SettingChanged -= OnMicroscopeSettingChanged;
                cachedStatusUpdateService.TryDispose();
            }

            base.Dispose(disposing);
        }

        public ICameraDetector CameraDetector { get; }

        public string Name => CameraDetector.Name;

        public string CommercialName => _commercialName ?? (_commercialName = MicroscopeService.GetDetectorCommercialName(CameraDetector.Name));

        /// <summary>
        /// A new array is built on every read.
        /// </summary>
        public int[] BinningOptions => MicroscopeService.GetAvailableBinnings(CameraDetector).ToArray();

        /// <summary>
        /// Only the X binning is read. HandleBinningChange writes the same value to both axes, for
        /// example 2 becomes Point(2, 2).
        /// </summary>
        public int Binning => ConfigRepository.GetMicroscopeSetting<int>(MicroscopeConfigPropertyKeys.CameraBinningX);

        public CameraReadoutArea[] ReadoutOptions => CameraDetector.Properties.SupportedReadoutAreas;

        /// <summary>
        /// This is null when the service finds no readout area for the current acquisition
        /// settings.
        /// </summary>
        public CameraReadoutArea? Readout => MicroscopeService.GetReadout(ConfigRepository.GetMicroscopeSetting<Acquisition>(MicroscopeConfigPropertyKeys.Acquisition));

        public bool SupportFractionation => CameraDetector.SupportsFractionation;

        public virtual IReadOnlyCollection<double> ExpTimeValueList => predefinedExpTimeValues;

        public virtual double ExposureTime => ConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.CameraExposureTime);

        /// <summary>
        /// Mode changes are written into the dictionary returned here, and then the repository is
        /// saved.
        /// </summary>
        protected Dictionary<string, object> CameraSpecificInput => ConfigRepository.GetMicroscopeSetting<Dictionary<string, object>>(MicroscopeConfigPropertyKeys.CameraSpecificInputObject);

        public void HandleSelected()
        {
            // Status updates raised during selection are cached until the using scope ends.
            using (cachedStatusUpdateService.CacheStatusUpdates())
            {
                InternalHandleSelected();
            }
        }

        public void HandleBinningChange(int newBinning)
        {
            // The readout is captured before binning changes so the same area can be recomputed
            // afterwards. A null readout means only the binning is written.
            var readoutInvalidatedBinningValue = Readout;
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraBinning, new System.Drawing.Point(newBinning, newBinning));

            if (readoutInvalidatedBinningValue == null)
            {
                return;
            }

            // in case binning value changed, reset readout value with the changed global binning value
            UpdateReadout(readoutInvalidatedBinningValue.Value);
        }

        public void HandleReadoutChange(CameraReadoutArea newReadout)
        {
            // A binning of 0 leaves the readout unchanged, because no area is recomputed.
            if (Binning == 0)
            {
                return;
            }

            UpdateReadout(newReadout);
        }

        public virtual void HandleModeChange(DirectDetectionCameraMode newMode)
        {
            // Selecting the current mode again writes nothing and skips the save.
            if (CameraSpecificInput.ToDirectDetectionCameraMode() == newMode)
            {
                return;
            }

            DirectDetectionCameraModeHelpers.WriteToCameraSpecificInput(newMode, CameraSpecificInput);
            ConfigRepository.Save();
        }

        public virtual void HandleExposureChange(double newExposureTime)
        {
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraExposureTime, newExposureTime);
        }

        public virtual bool ValidateExposureTime(double exposureTime)
        {
            var cameraSettings = MicroscopeService.GetCameraSetting(Name);
            // The exposure is valid only if it lies within the range given by the camera's current
            // acquisition parameters.
            return cameraSettings.AcqParams.GetExposureTimeRange().ContainsValue(exposureTime);
        }

        protected virtual void InternalHandleSelected()
        {
            // The readout is read before the camera name changes, because the name affects the
            // acquisition settings it is derived from.
            var invalidatedReadoutValue = Readout;
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraName, Name);

            // AlignInIntegratedImage does not apply for Eagle
            if (!(this is ITFSFractionatingCamera))
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled, false);
            }

            if (invalidatedReadoutValue == null)
            {
                return;
            }

            UpdateReadout(invalidatedReadoutValue.Value);
        }

        protected virtual void OnCameraSettingValueRevised(string propertyName, string message = null)
        {
            // The notification is sent only when a message is given, while the property event is
            // always raised.
            if (!string.IsNullOrEmpty(message))
            {
                StatusUpdateService?.ReportNotification(message);
            }

            CameraSettingValueRevised?.Invoke(this, propertyName);
        }

        protected virtual void OnCameraModelLoaded(bool isReviseNeeded = false)
        {
            // An unsupported counting mode is reset to Linear before caches are cleared and
            // listeners are told the model is loaded.
            CheckCountedModeSupported();
            ClearCache();
            CameraModelLoaded?.Invoke(this, System.EventArgs.Empty);
        }

        protected virtual void ClearCache()
        {
        }

        /// <summary>
        /// Applies the function to every preset whose camera is this one and saves once if any call
        /// returned true. For example, with three presets of which two use this camera and one call
        /// returns true, the repository is saved once.
        /// </summary>
        protected void PerformActionOnPresets(System.Func<(string presetName, MicroscopeSettings settings), bool> applyFunction)
        {
            var configurationChanged = false;
            var presetNames = ConfigRepository.GetAvailablePresets();
            foreach (var presetName in presetNames)
            {
                var currentSettings = ConfigRepository.GetSettingsForPreset(presetName.Key);
                if (currentSettings.Acquisition.Camera.Name != Name)
                {
                    continue;
                }

                var configSubSectionChanged = applyFunction((presetName.Key, currentSettings));

                if (configSubSectionChanged)
                {
                    configurationChanged = true;
                }
            }

            if (configurationChanged)
            {
                ConfigRepository.Save();
            }
        }

        private void OnMicroscopeSettingChanged(object sender, Types.MicroscopeConfig.SettingChangedEventArgs e)
        {
            // Only a CameraName change naming this camera triggers a reload. All other setting
            // changes and null arguments are ignored.
            if (e == null || !e.IsSameAs(MicroscopeConfigPropertyKeys.CameraName, Name))
            {
                return;
            }

            OnCameraModelLoaded(isReviseNeeded: true);
        }

        private void OnCurrentPresetChanged(object sender, string e)
        {
            // Preset changes matter only when the new current camera is this one.
            if (ConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName) != Name)
            {
                return;
            }

            ClearCache();
            OnCameraModelLoaded();
        }

        private void UpdateReadout(CameraReadoutArea readoutValue)
        {
            // The rectangle is derived from the readout choice together with the current
            // acquisition settings, which include binning.
            var area = MicroscopeService.GetReadoutRectangle(readoutValue, ConfigRepository.GetMicroscopeSetting<Acquisition>(MicroscopeConfigPropertyKeys.Acquisition));

            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.ReadoutArea, area);
            // The readout choice is also kept under its name so it can be recomputed later.
            ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.FixedReadoutArea, readoutValue.ToString());
        }

        private void CheckCountedModeSupported()
        {
            var currentMode = CameraSpecificInput.ToDirectDetectionCameraMode();
            // Both Counted and SuperResolution count as counting modes.
            var currentDetectorSupportsCounting = currentMode == DirectDetectionCameraMode.Counted
                || currentMode == DirectDetectionCameraMode.SuperResolution;
            var detectorSupportsCounting = CameraDetector.SupportsCounting;

            // A counting mode on a detector that cannot count is switched to Linear and saved.
            if (currentDetectorSupportsCounting && !detectorSupportsCounting)
            {
                HandleModeChange(DirectDetectionCameraMode.Linear);
            }
        }
    }
}
