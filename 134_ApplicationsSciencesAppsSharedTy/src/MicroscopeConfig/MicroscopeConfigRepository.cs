/*
 * Each key maps to a getter and setter pair over a MicroscopeSettings object. Getters follow
 * null-conditional chains and return null when any object on the path is missing. The camera
 * setters instead create the missing Acquisition and Camera through GetCamera. The camera-input
 * keys live as entries of the camera's CameraSpecificInput dictionary. The configuration's
 * ConfigurationChanged event is re-raised as CurrentPresetChanged, and ImportSettings merges a
 * JSON file into the presets that already exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Services.Options;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Reads and writes single microscope settings, by the keys of <see cref="MicroscopeConfigPropertyKeys"/>,
    /// in the presets of the microscope configuration service; without a preset the current one is meant.
    /// </summary>
    public class MicroscopeConfigRepository : ConfigRepository<MicroscopeSettings>, IMicroscopeConfigRepository
    {
        /// <summary>
        /// Setters unbox with an exact cast, so the value must have the exact type. For example,
        /// passing an int for CameraExposureTime throws InvalidCastException, because (double)
        /// cannot unbox an int. The OpticsBeamDiameter setter creates Optics when it is missing,
        /// and stores null as a valid value.
        /// </summary>
        protected override IDictionary<string, (Func<MicroscopeSettings, object> Get, Action<MicroscopeSettings, object> Set)> Accessors { get; } =
            new Dictionary<string, (Func<MicroscopeSettings, object>, Action<MicroscopeSettings, object>)>
            {
                // CameraBinning replaces the whole Point. CameraBinningX sets both axes to one
                // value, so 2 gives (2, 2), and its getter reads X only.
                [MicroscopeConfigPropertyKeys.CameraBinning] = (s => s.Acquisition?.Camera?.Binning, (s, v) => GetCamera(s).Binning = (System.Drawing.Point)v),
                [MicroscopeConfigPropertyKeys.CameraBinningX] = (s => s.Acquisition?.Camera?.Binning.X, (s, v) => GetCamera(s).Binning = new System.Drawing.Point((int)v, (int)v)),
                [MicroscopeConfigPropertyKeys.ReadoutArea] = (s => s.Acquisition?.Camera?.ReadoutArea, (s, v) => GetCamera(s).ReadoutArea = (System.Drawing.Rectangle)v),
                [MicroscopeConfigPropertyKeys.FixedReadoutArea] = CameraInput(MicroscopeConfigPropertyKeys.FixedReadoutArea),
                [MicroscopeConfigPropertyKeys.CetaNoiseReductionEnabled] = CameraInput(MicroscopeConfigPropertyKeys.CetaNoiseReductionEnabled),
                [MicroscopeConfigPropertyKeys.CetaFramesSummed] = CameraInput(MicroscopeConfigPropertyKeys.CetaFramesSummed),
                [MicroscopeConfigPropertyKeys.CameraName] = (s => s.Acquisition?.Camera?.Name, (s, v) => GetCamera(s).Name = (string)v),
                [MicroscopeConfigPropertyKeys.OpticsObject] = (s => s.Optics, (s, v) => s.Optics = (Optics)v),
                [MicroscopeConfigPropertyKeys.OpticsBeamDiameter] = (s => s.Optics?.BeamDiameter, (s, v) => (s.Optics ?? (s.Optics = new Optics())).BeamDiameter = (double?)v),
                [MicroscopeConfigPropertyKeys.Acquisition] = (s => s.Acquisition, (s, v) => s.Acquisition = (Acquisition)v),
                [MicroscopeConfigPropertyKeys.CameraSpecificInputObject] = (s => s.Acquisition?.Camera?.CameraSpecificInput, (s, v) => GetCamera(s).CameraSpecificInput = (Dictionary<string, object>)v),
                [MicroscopeConfigPropertyKeys.OptionsDdCameraOption] = (s => s.Options?.DdCameraOption, (s, v) => s.Options.DdCameraOption = (DirectDetectionCameraOption)v),
                [MicroscopeConfigPropertyKeys.CameraExposureTime] = (s => s.Acquisition?.Camera?.ExposureTime, (s, v) => GetCamera(s).ExposureTime = (double)v),
                [MicroscopeConfigPropertyKeys.ElectronCountingEnabled] = CameraInput(MicroscopeConfigPropertyKeys.ElectronCountingEnabled),
                [MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled] = CameraInput(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled),
                [MicroscopeConfigPropertyKeys.FractionationSettings] = CameraInput(MicroscopeConfigPropertyKeys.FractionationSettings),
                [MicroscopeConfigPropertyKeys.OptionsOpticalModeFilter] = (s => s.Options?.OpticalModeFilter, (s, v) => s.Options.OpticalModeFilter = (Rendario.Applications.Common.CalibrationsAccess.OpticalModeFilter)v),
                [MicroscopeConfigPropertyKeys.OptionsIsI0MeasurementAllowed] = (s => s.Options?.IsI0MeasurementAllowed, (s, v) => s.Options.IsI0MeasurementAllowed = (bool)v),
                [MicroscopeConfigPropertyKeys.DirectCalibrationsI0Value] = (s => s.DirectCalibrations?.I0?.Value, (s, v) => s.DirectCalibrations.I0.Value = (double)v)
            };

        public MicroscopeConfigRepository(IModuleConfigurationService<MicroscopeSettings> configuration) : base(configuration)
        {
            // The key is read when the event fires, so handlers receive the preset that is current
            // after the change.
            _configuration.ConfigurationChanged += (s, e) => CurrentPresetChanged?.Invoke(this, _configuration.CurrentKey);
        }

        public event EventHandler<string> CurrentPresetChanged;

        public event EventHandler PresetsChanged;

        public void RaiseCameraSpecificSettingChanged(string settingKey)
        {
            // In-place edits of the CameraSpecificInput dictionary bypass the Set accessors. This
            // call announces such an edit with the value that is now stored under the key.
            OnSettingChanged(settingKey, GetMicroscopeSetting<object>(settingKey));
        }

        public string GetCurrentPreset()
        {
            return _configuration.CurrentKey;
        }

        public override void ImportSettings(string sourcePath)
        {
            // The whole file is read and parsed as preset key to settings. File and JSON errors
            // propagate to the caller.
            var presets = JsonConvert.DeserializeObject<Dictionary<string, MicroscopeSettings>>(File.ReadAllText(sourcePath));
            var assigner = new MicroscopeSettingsAssigner();
            // Only presets that already exist in the configuration are taken; keys in the file
            // that match no preset are ignored.
            foreach (var preset in presets.Where(p => _configuration.GetAvailableItems().Contains(p.Key)))
            {
                // The stored preset object is handed to the assigner together with the imported
                // one, rather than being replaced in the configuration.
                assigner.Assign(preset.Value, _configuration.Get(preset.Key));
            }

            // Raised once after the loop, even when no preset in the file matched.
            PresetsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A setting kept in the camera-specific input under its own key, as the cameras read it.
        /// </summary>
        private static (Func<MicroscopeSettings, object>, Action<MicroscopeSettings, object>) CameraInput(string key)
        {
            // Returns null both when the dictionary or camera is missing and when the key is
            // absent, so an absent entry and a stored null read the same. The setter's indexer
            // adds the entry or overwrites it.
            return (s => s.Acquisition?.Camera?.CameraSpecificInput != null && s.Acquisition.Camera.CameraSpecificInput.TryGetValue(key, out var value) ? value : null,
                    (s, v) => GetCamera(s).CameraSpecificInput[key] = v);
        }

        public IDictionary<string, string> GetAvailablePresets()
        {
            // The display name falls back to the key; for example, a preset "Preview" with no
            // DisplayName is listed as "Preview".
            return _configuration.GetAvailableItems().ToDictionary(key => key, key => _configuration.Get(key).DisplayName ?? key);
        }

        private static Camera GetCamera(MicroscopeSettings settings)
        {
            // The created objects are stored on the settings, so a setter's write ends up in the
            // preset. Getters never call this and never create anything.
            settings.Acquisition = settings.Acquisition ?? new Acquisition();
            return settings.Acquisition.Camera = settings.Acquisition.Camera ?? new Camera();
        }
    }
}
