/*
 * Exposes per-area beam diameters for editing, but only on TEM-mode instruments whose server is
 * older than version 7.13 and whose condenser is in three-lens mode. Elsewhere the list is empty
 * and lookups return null. On such systems it builds one data model per template area from the
 * configuration of that area's preset. It keeps their editability in step with the session's
 * low-dose setting and phase plate use. When one diameter changes, it copies the value to other
 * presets that share the same intensity and nominal magnification, then writes it back to the
 * configuration. Dispose detaches every handler it attached.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.UserInterfaceWpf.Models.SessionSetup;
using Applications.Tomography.UserInterfaceWpf.Models.Shared;
using Applications.Tomography.UserInterfaceWpf.Utilities;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public sealed class BeamDiameterController : IBeamDiameterController, IDisposable
    {
        private static readonly Version _temVersionWithBeamRadiusSupport = new Version(7, 13);

        private readonly IMicroscopeConfigRepository _microscopeConfig;
        private readonly IPresetModeManager _presetModeManager;
        private readonly IMicroscopeService _microscopeService;
        private readonly IInstrumentSettings _instrumentSettings;
        private readonly ISessionSetupModel _sessionSetupModel;
        private readonly IPhasePlateModel _phasePlateModel;

        /// <summary>
        /// Keyed by area type; it is created only when CanSetBeamDiameters is true and left null
        /// otherwise, so every access is guarded by that flag.
        /// </summary>
        private readonly IDictionary<TemplateAreaTypeCommon, BeamDiameterDataModel> _beamDiameters;
        /// <summary>
        /// Nesting depth of BeamDiameterChanged handlers. Propagating a value to another preset
        /// raises that model's event inside the current handler, and only the outermost handler
        /// persists to the configuration.
        /// </summary>
        private int _refEventsCount;

        public BeamDiameterController
        (
            [NotNull] IMicroscopeConfigRepository microscopeConfig,
            [NotNull] IPresetModeManager presetModeManager,
            [NotNull] IMicroscopeService microscopeService,
            [NotNull] IInstrumentSettings instrumentSettings,
            [NotNull] ISessionSetupModel sessionSetupModel,
            [NotNull] IPhasePlateModel phasePlateModel
        )
        {
            _microscopeConfig = microscopeConfig ?? throw new ArgumentNullException(nameof(microscopeConfig));
            _presetModeManager = presetModeManager ?? throw new ArgumentNullException(nameof(presetModeManager));
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            _instrumentSettings = instrumentSettings ?? throw new ArgumentNullException(nameof(instrumentSettings));
            _sessionSetupModel = sessionSetupModel ?? throw new ArgumentNullException(nameof(sessionSetupModel));
            _phasePlateModel = phasePlateModel ?? throw new ArgumentNullException(nameof(phasePlateModel));
            _refEventsCount = 0;

            CanSetBeamDiameters = IsLegacyTwoLensesSystem();
            if (CanSetBeamDiameters)
            {
                _beamDiameters = CreateBeamDiameters();
            }

            UpdateBeamDiametersIsEditable();
            SubscribeToEvents();
        }

        public bool CanSetBeamDiameters { get; }

        public IEnumerable<BeamDiameterDataModel> BeamDiameters => CanSetBeamDiameters ? _beamDiameters.Values : Array.Empty<BeamDiameterDataModel>();

        public double? GetBeamDiameterValue(TemplateAreaTypeCommon areaType)
        {
            if (!CanSetBeamDiameters)
            {
                return null;
            }

            // Condition has an entry only when a phase plate was available at construction, so
            // this lookup can miss and return null.
            if (!_beamDiameters.TryGetValue(areaType, out var item))
            {
                return null;
            }

            // The model holds the value scaled by ToMicro, and FromMicro converts it back to the
            // configuration's unit; a null diameter stays null.
            return item.BeamDiameter?.FromMicro();
        }

        private bool IsLegacyTwoLensesSystem()
        {
            if (!_instrumentSettings.IsInstrumentInTemMode())
            {
                return false;
            }

            // Besides TEM mode, the server must be older than 7.13 and the condenser mode read
            // from the instrument must be ThreeLenses.
            return _microscopeService.GetTemServerVersion() < _temVersionWithBeamRadiusSupport &&
                   OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode == CondenserMode.ThreeLenses;
        }

        private void UpdateBeamDiametersIsEditable()
        {
            if (!CanSetBeamDiameters)
            {
                return;
            }

            // Focus and Tracking always exist in the dictionary, so they can be indexed directly;
            // they are editable only in low-dose sessions.
            _beamDiameters[TemplateAreaTypeCommon.Focus].IsEditable = _sessionSetupModel.LowDose;
            _beamDiameters[TemplateAreaTypeCommon.Tracking].IsEditable = _sessionSetupModel.LowDose;

            UpdateBeamDiametersIsEditableForCondition();
        }

        private void UpdateBeamDiametersIsEditableForCondition()
        {
            // The phase plate check mirrors CreateBeamDiameters, which adds the Condition entry
            // only when a phase plate is available.
            if (!CanSetBeamDiameters || !_phasePlateModel.IsPhasePlateAvailable())
            {
                return;
            }

            _beamDiameters[TemplateAreaTypeCommon.Condition].IsEditable = _sessionSetupModel.LowDose && _phasePlateModel.UsePhasePlate;
        }

        private IDictionary<TemplateAreaTypeCommon, BeamDiameterDataModel> CreateBeamDiameters()
        {
            // Exposure, Focus and Tracking are always created; Condition is added only when a
            // phase plate is available.
            var templateAreaTypes = new List<TemplateAreaTypeCommon>() { TemplateAreaTypeCommon.Exposure, TemplateAreaTypeCommon.Focus, TemplateAreaTypeCommon.Tracking };
            if (_phasePlateModel.IsPhasePlateAvailable())
            {
                templateAreaTypes.Add(TemplateAreaTypeCommon.Condition);
            }

            return templateAreaTypes.ToDictionary(preset => preset, CreateBeamDiameterDataModel);
        }

        private BeamDiameterDataModel CreateBeamDiameterDataModel(TemplateAreaTypeCommon areaType)
        {
            var presetType = TemplateAreaTypeHelper.GetPresetForTemplateArea(areaType);
            var presetName = _presetModeManager.GetPresetName(presetType);
            // The stored value is read in configuration units and converted with ToMicro for the
            // model; null passes through as null.
            var beamDiameter = _microscopeConfig.GetMicroscopeSetting<double?>(presetName, MicroscopeConfigPropertyKeys.OpticsBeamDiameter);
            var model = new BeamDiameterDataModel(presetName, areaType.ToDescriptionString(), beamDiameter?.ToMicro());
            model.BeamDiameterChanged += BeamDiameterDataModelOnBeamDiameterChanged;

            return model;
        }

        private void BeamDiameterDataModelOnBeamDiameterChanged(object sender, EventArgs e)
        {
            if (sender is not BeamDiameterDataModel item)
            {
                return;
            }

            // The counter goes up before propagating, so nested events raised when
            // UpdateBeamDiameter sets another model's value see a depth above one.
            Interlocked.Increment(ref _refEventsCount);
            var beamDiameterInMeters = item.BeamDiameter?.FromMicro();

            try
            {
                UpdateBeamDiameter(item.PresetName, beamDiameterInMeters);
            }
            finally
            {
                // The finally block decrements even if propagation throws, and only the handler
                // that brings the count back to zero calls SetMicroscopeSetting for its own
                // preset. Example: Focus changes and Tracking shares its intensity and
                // magnification. Tracking's event then runs at depth 2, updates Tracking's preset
                // settings and skips persisting. Focus's handler then reaches 0 and writes Focus.
                if (Interlocked.Decrement(ref _refEventsCount) == 0)
                {
                    _microscopeConfig.SetMicroscopeSetting(item.PresetName, MicroscopeConfigPropertyKeys.OpticsBeamDiameter, beamDiameterInMeters);
                }
            }
        }

        private void UpdateBeamDiameter(string presetName, double? beamDiameterInMeters)
        {
            // Writes the new diameter into the changed preset's settings first. That preset's
            // intensity and nominal magnification then serve as the match key for the other
            // presets.
            var presetSettings = _microscopeConfig.GetSettingsForPreset(presetName);
            presetSettings.Optics.BeamDiameter = beamDiameterInMeters;

            var nominalMagnification = presetSettings.Optics.TemMagnification.NominalMagnification;
            var beamIntensity = presetSettings.Optics.Intensity;

            foreach (var item in BeamDiameters)
            {
                if (string.Equals(presetName, item.PresetName, StringComparison.Ordinal))
                {
                    continue;
                }

                var otherPresetSettings = _microscopeConfig.GetSettingsForPreset(item.PresetName);
                // Presets that differ in intensity or nominal magnification keep their own
                // diameter; null on both sides counts as a match.
                if (!AreEqual(beamIntensity, otherPresetSettings.Optics.Intensity) || !AreEqual(nominalMagnification, otherPresetSettings.Optics.TemMagnification.NominalMagnification))
                {
                    continue;
                }

                // The model raises its change event only if the value actually differs, which
                // stops propagation from bouncing back between presets.
                item.BeamDiameter = beamDiameterInMeters?.ToMicro();
            }
        }

        private void SessionSetupModelOnSessionChangesApplied()
        {
            UpdateBeamDiametersIsEditable();
        }

        private void PhasePlateModelOnUsePhasePlateChanged(object sender, EventArgs e)
        {
            UpdateBeamDiametersIsEditableForCondition();
        }

        /// <summary>
        /// Only the supported configuration listens for session and phase plate changes, since
        /// without the dictionary there is nothing to update.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (!CanSetBeamDiameters)
            {
                return;
            }

            _sessionSetupModel.SessionChangesApplied += SessionSetupModelOnSessionChangesApplied;
            _phasePlateModel.UsePhasePlateChanged += PhasePlateModelOnUsePhasePlateChanged;
        }

        private void UnsubscribeFromEvents()
        {
            // Removing a handler that was never added does nothing for C# events, so this works
            // whether or not SubscribeToEvents attached anything.
            if (_sessionSetupModel != null)
            {
                _sessionSetupModel.SessionChangesApplied -= SessionSetupModelOnSessionChangesApplied;
            }

            if (_phasePlateModel != null)
            {
                _phasePlateModel.UsePhasePlateChanged -= PhasePlateModelOnUsePhasePlateChanged;
            }

            if (_beamDiameters != null)
            {
                foreach (var item in _beamDiameters.Values)
                {
                    item.BeamDiameterChanged -= BeamDiameterDataModelOnBeamDiameterChanged;
                }
            }
        }

        public void Dispose()
        {
            UnsubscribeFromEvents();
        }

        private static bool AreEqual(double? valueA, double? valueB)
        {
            // Two nulls count as equal and one null as different; two values are equal when
            // RangeComparer.Compare returns zero.
            return (!valueA.HasValue && !valueB.HasValue)
                   || (valueA.HasValue && valueB.HasValue && Rendario.RangeComparer.Compare(valueA.Value, valueB.Value) == 0);
        }
    }
}
