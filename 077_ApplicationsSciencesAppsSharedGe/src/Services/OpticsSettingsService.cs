/*
 * Reads and edits the optics of the presets held in the configuration; the current key names the
 * preset on screen. Most Handle methods pass a small edit to Change. Change applies the edit to
 * the current preset, copies the result to every other linked preset and raises both change
 * events. The C2 aperture is instead written into every preset. Option lists and availability
 * flags ask a new instrument object on each read, and the optics go to and from the microscope
 * through the optics service, with the lock event around the sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Edits the optics of the current preset. A change is written into the preset and, while its optics are linked,
    /// into every preset of the link; the C2 aperture is one for all presets. The choices come from the instrument,
    /// and the optics are read from and applied to it by the microscope optics service.
    /// </summary>
    public class OpticsSettingsService : IOpticsSettingsService
    {
        /// <summary>
        /// The energy loss that plasmon imaging selects, in eV: the plasmon peak of a biological sample.
        /// </summary>
        private const double PlasmonEnergyLoss = 20.0;

        private IModuleConfigurationService<MicroscopeSettings> Configuration { get; }

        private IMicroscopeOpticsService MicroscopeOpticsService { get; }

        private IMicroscopeSettingsInputOptionsService InputOptionsService { get; }

        private IMicroscopeService MicroscopeService { get; }

        private IOmpInstrumentProvider InstrumentProvider { get; }

        public OpticsSettingsService(
            IModuleConfigurationService<MicroscopeSettings> configuration,
            IMicroscopeOpticsService microscopeOpticsService,
            IMicroscopeSettingsInputOptionsService inputOptionsService,
            IMicroscopeService microscopeService,
            IOmpInstrumentProvider instrumentProvider)
        {
            // Each dependency is checked once here, so the members below use them without null
            // checks.
            Configuration = configuration.ThrowWhenNull(nameof(configuration));
            MicroscopeOpticsService = microscopeOpticsService.ThrowWhenNull(nameof(microscopeOpticsService));
            InputOptionsService = inputOptionsService.ThrowWhenNull(nameof(inputOptionsService));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            InstrumentProvider = instrumentProvider.ThrowWhenNull(nameof(instrumentProvider));
        }

        public event EventHandler<string> OpticsSettingsChanged;

        public event EventHandler OpticsModified;

        public event EventHandler<bool> OpticsSettingsLock;

        /// <summary>
        /// Read anew on each use, so it follows the current preset. A preset that has no optics is
        /// given empty optics.
        /// </summary>
        private Optics Optics => OpticsOf(Configuration.CurrentKey);

        /// <summary>
        /// A new instrument is created on every read; each option list and flag below asks it
        /// afresh.
        /// </summary>
        private IInstrument Instrument => InstrumentProvider.CreateInstrument();

        /// <summary>
        /// Null on an instrument without an energy filter. The flags below then report unavailable,
        /// and the validations accept any value.
        /// </summary>
        private IEnergyFilter EnergyFilter => Instrument.Column.Optics.Energyfilter;

        /// <summary>
        /// A preset with no stored probe mode shows micro probe.
        /// </summary>
        public ProbeMode CurrentProbeMode => Optics.ProbeMode ?? ProbeMode.MicroProbe;

        public IList<ProbeMode> ProbeModeOptions => new[] { ProbeMode.NanoProbe, ProbeMode.MicroProbe };

        /// <summary>
        /// With no stored spot, the first option shows, or 0 when the option list is empty.
        /// </summary>
        public int CurrentSpotSize => Optics.SpotIndex ?? SpotSizeOptions.FirstOrDefault();

        public IList<int> SpotSizeOptions
        {
            get
            {
                var range = Instrument.Column.Optics.Illumination.GetSpotSizeRange();
                // Both ends are included: a range of 1 to 11 gives the 11 sizes 1 through 11.
                return Enumerable.Range(range.Minimum, range.Maximum - range.Minimum + 1).ToList();
            }
        }

        public double? CurrentMagnification => GetCurrentMagnification(Configuration.CurrentKey);

        /// <summary>
        /// Magnifications for the preset's objective lens mode, with duplicates removed, in
        /// ascending order.
        /// </summary>
        public IList<double> MagnificationOptions =>
            Instrument.Column.Optics.Projection.GetTemMagnifications(Optics.ObjectiveLensMode).Values.Distinct().OrderBy(m => m).ToList();

        /// <summary>
        /// Magnification, and defocus with it, are offered only while the preset's projector is in
        /// imaging mode.
        /// </summary>
        public bool IsMagnificationAvailableBasedOnCurrentPreset => Optics.ProjectorMode == ProjectorMode.Imaging;

        public double CurrentDefocus => Optics.Defocus;

        public bool IsDefocusAllowed => IsMagnificationAvailableBasedOnCurrentPreset;

        public double CurrentIlluminatedArea => Optics.BeamDiameter ?? 0.0;

        /// <summary>
        /// Illuminated area and intensity exclude each other: a three condenser lens system edits
        /// the area, any other system edits the intensity.
        /// </summary>
        public bool IsIlluminatedAreaAvailable => Instrument.Configuration.CondenserLensSystem == CondenserLensSystem.ThreeCondenserLenses;

        public double CurrentIntensity => Optics.Intensity ?? 0.0;

        public bool IsIntensityAvailable => !IsIlluminatedAreaAvailable;

        public bool IsEftemAvailable => EnergyFilter?.IsSlitAvailable ?? false;

        public bool IsEnergySlitInserted => Optics.EnergyFilter?.EnergySelectionSlitInserted ?? false;

        public double? EnergySlitWidth => Optics.EnergyFilter?.EnergySelectionSlitWidth;

        public double? HtOffset => Optics.EnergyFilter?.AccelerationVoltageOffset;

        public double? EnergyShift => Optics.EnergyFilter?.EnergyShift;

        /// <summary>
        /// Energy shift needs both the energy filter slit and a BioQuantum.
        /// </summary>
        public bool IsEnergyShiftAvailable => IsEftemAvailable && MicroscopeService.IsBioQuantumPresent();

        /// <summary>
        /// Few electrons pass the slit off the zero loss peak, so plasmon images are exposed this much longer.
        /// </summary>
        public double PlasmonImagingExposureTimeFactor => 4.0;

        /// <summary>
        /// Only classic apertures of the C2 mechanism count, as diameters in ascending order. An
        /// instrument without that mechanism gives an empty list, which makes IsC2ApertureAvailable
        /// false.
        /// </summary>
        public IList<double> AvailableC2Apertures =>
            MicroscopeService.GetApertureMechanism(ApertureMechanismId.C2)?.Apertures.Where(a => a.Type == Rendario.Applications.Common.Omp.Interface.ApertureType.Classic).Select(a => a.Diameter).OrderBy(d => d).ToList()
            ?? new List<double>();

        public double? CurrentC2Aperture => Optics.Apertures?.C2Aperture?.Diameter;

        /// <summary>
        /// The C2 aperture is one for all presets: only its anchor preset edits it.
        /// </summary>
        public bool CanEditC2Aperture => InputOptionsService.GetC2ApertureAnchorPresetName() == null || InputOptionsService.IsC2ApertureAnchorPreset();

        public bool IsC2ApertureAvailable => AvailableC2Apertures.Count > 0;

        public IList<double> CameraLengths => Instrument.Column.Optics.Projection.GetCameraLengths(Optics.ObjectiveLensMode);

        /// <summary>
        /// Null outside diffraction, even when the preset stores a camera length.
        /// </summary>
        public double? CurrentCameraLength => Optics.ProjectorMode == ProjectorMode.Diffraction ? Optics.Cameralength : (double?)null;

        public bool IsCameraLengthAvailable => Optics.ProjectorMode == ProjectorMode.Diffraction;

        /// <summary>
        /// Null when the preset holds no magnification.
        /// </summary>
        public double? GetCurrentMagnification(string presetName) => OpticsOf(presetName).TemMagnification?.NominalMagnification;

        public void HandleProbeModeChange(ProbeMode value) => Change(o => o.ProbeMode = value, nameof(CurrentProbeMode));

        public void HandleSpotSizeChange(int value) => Change(o => o.SpotIndex = value, nameof(CurrentSpotSize));

        /// <summary>
        /// Builds a new magnification from the stored one, or from an empty one, with only the
        /// nominal value changed, rather than setting the value on the stored object.
        /// </summary>
        public void HandleMagnificationChange(double value) => Change(o => o.TemMagnification = new TemMagnification(o.TemMagnification ?? new TemMagnification()) { NominalMagnification = value }, nameof(CurrentMagnification));

        public void HandleDefocusChange(double value) => Change(o => o.Defocus = value, nameof(CurrentDefocus));

        public void HandleIlluminatedAreaChange(double value) => Change(o => o.BeamDiameter = value, nameof(CurrentIlluminatedArea));

        public void HandleIntensityChange(double value) => Change(o => o.Intensity = value, nameof(CurrentIntensity));

        /// <summary>
        /// EnergyFilterOf creates the filter settings on first change, so a preset without them
        /// gains them here.
        /// </summary>
        public void HandleInsertEnergySlitChange(bool value) => Change(o => EnergyFilterOf(o).EnergySelectionSlitInserted = value, nameof(IsEnergySlitInserted));

        public void HandleEnergySlitWidthChange(double value) => Change(o => EnergyFilterOf(o).EnergySelectionSlitWidth = value, nameof(EnergySlitWidth));

        public void HandleHtOffsetChange(double value) => Change(o => EnergyFilterOf(o).AccelerationVoltageOffset = value, nameof(HtOffset));

        public void HandleEnergyShiftChange(double value) => Change(o => EnergyFilterOf(o).EnergyShift = value, nameof(EnergyShift));

        public void HandleCameraLengthChange(double value) => Change(o => o.Cameralength = value, nameof(CurrentCameraLength));

        /// <summary>
        /// Writes the diameter into every preset, not only linked ones, and creates aperture
        /// settings where they are missing. It bypasses Change but still raises both events through
        /// OnChanged.
        /// </summary>
        public void HandleC2ApertureChange(double value)
        {
            foreach (var preset in Configuration.GetAvailableItems())
            {
                var optics = OpticsOf(preset);
                optics.Apertures = optics.Apertures ?? new Apertures();
                optics.Apertures.C2Aperture = new C2Aperture { Diameter = value };
            }

            OnChanged(nameof(CurrentC2Aperture));
        }

        /// <summary>
        /// Plasmon imaging selects the plasmon peak with the slit in: by the energy shift of a BioQuantum, else by
        /// the high tension offset.
        /// </summary>
        public bool IsPlasmonImaging(bool isBioQuantumCameraActive)
        {
            // A BioQuantum camera reads the energy shift, any other camera the high tension
            // offset. With the slit in, a loss of 20 counts as plasmon imaging; a loss of 0 or no
            // value does not.
            var loss = isBioQuantumCameraActive ? EnergyShift : HtOffset;
            return IsEnergySlitInserted && loss.HasValue && loss.Value != 0.0;
        }

        public void HandleIsPlasmonImagingChange(bool value, bool isBioQuantumCameraActive)
        {
            // Turning on sets the 20 eV loss; turning off sets 0, which IsPlasmonImaging reads
            // back as off. The other of the two loss values is left as it was.
            var loss = value ? PlasmonEnergyLoss : 0.0;
            // The change event is raised with a null property name here.
            Change(o =>
            {
                if (isBioQuantumCameraActive)
                {
                    EnergyFilterOf(o).EnergyShift = loss;
                }
                else
                {
                    EnergyFilterOf(o).AccelerationVoltageOffset = loss;
                }
            }, null);
        }

        /// <summary>
        /// A preset that is linked takes the optics of the anchor preset.
        /// </summary>
        public void HandleAreSettingsLinkedChange(bool value)
        {
            InputOptionsService.SetOpticsSettingsLinked(value);
            var anchor = InputOptionsService.GetLinkAnchorPresetName();
            // Linking copies the anchor's optics into the current preset and keeps the preset's
            // own apertures. Unlinking, having no anchor, or linking the anchor itself leaves the
            // optics untouched.
            if (value && anchor != null && anchor != Configuration.CurrentKey)
            {
                var settings = Configuration.Get(Configuration.CurrentKey);
                settings.Optics = new Optics(OpticsOf(anchor)) { Apertures = settings.Optics?.Apertures };
            }

            // Raised with a null property name because the whole optics object may have been
            // replaced.
            OnChanged(null);
        }

        public string GetLinkAnchorPresetDisplayName() => DisplayNameOf(InputOptionsService.GetLinkAnchorPresetName());

        public string GetC2ApertureAnchorPresetDisplayName() => DisplayNameOf(InputOptionsService.GetC2ApertureAnchorPresetName());

        public IEnumerable<string> GetLinkedPresetDisplayNames() => InputOptionsService.GetPresetNamesWithLinkedOpticsSettings(false).Select(DisplayNameOf);

        /// <summary>
        /// With no energy filter the range is null and any value passes.
        /// </summary>
        public bool ValidateEnergySlitWidth(double value, out string error) => Validate(value, EnergyFilter?.GetSlitWidthRange(), "Energy slit width", out error);

        public bool ValidateHtOffset(double value, out string error) => Validate(value, EnergyFilter?.GetHighTensionOffsetRange(), "High tension offset", out error);

        public bool ValidateEnergyShift(double value, out string error) => Validate(value, EnergyFilter?.GetPrismEnergyShiftRange(), "Energy shift", out error);

        /// <summary>
        /// The events fire only when reading from the microscope reports success. The empty edit
        /// still copies the current preset's optics to the presets linked with it and raises both
        /// events.
        /// </summary>
        public void GetOptics()
        {
            if (MicroscopeOpticsService.GetFromMicroscope())
            {
                Change(o => { }, null);
            }
        }

        public void SetOptics()
        {
            // Listeners see true before the optics are sent and false afterwards, even when
            // sending throws.
            OpticsSettingsLock?.Invoke(this, true);
            try
            {
                MicroscopeOpticsService.SetToMicroscope();
            }
            finally
            {
                OpticsSettingsLock?.Invoke(this, false);
            }
        }

        private Optics OpticsOf(string presetName)
        {
            var settings = Configuration.Get(presetName);
            // Stores new empty optics in the preset when it has none, so what a caller writes into
            // the returned object lands in the preset settings.
            return settings.Optics ?? (settings.Optics = new Optics());
        }

        private static EnergyFilter EnergyFilterOf(Optics optics) => optics.EnergyFilter ?? (optics.EnergyFilter = new EnergyFilter());

        /// <summary>
        /// A preset without a display name shows its key; a null name stays null.
        /// </summary>
        private string DisplayNameOf(string presetName) => presetName == null ? null : Configuration.Get(presetName).DisplayName ?? presetName;

        /// <summary>
        /// Writes a change into the current preset and, while its optics are linked, into the other presets of the
        /// link (the C2 aperture of each stays its own).
        /// </summary>
        private void Change(Action<Optics> change, string propertyName)
        {
            // The key is read once, so the loop below can skip the current preset by name.
            var current = Configuration.CurrentKey;
            change(Optics);
            if (InputOptionsService.IsOpticsSettingsLinked(current))
            {
                // The current preset was changed in place and is skipped. Each other linked preset
                // gets a new Optics object built from the current one, not the same instance.
                foreach (var preset in InputOptionsService.GetPresetNamesWithLinkedOpticsSettings(true).Where(p => p != current))
                {
                    var settings = Configuration.Get(preset);
                    settings.Optics = new Optics(Optics) { Apertures = settings.Optics?.Apertures };
                }
            }

            OnChanged(propertyName);
        }

        private void OnChanged(string propertyName)
        {
            // OpticsSettingsChanged carries the property name, which may be null. OpticsModified
            // fires on every change, including C2 aperture and link changes.
            OpticsSettingsChanged?.Invoke(this, propertyName);
            OpticsModified?.Invoke(this, EventArgs.Empty);
        }

        private static bool Validate(double value, Rendario.Applications.Common.Types.RangeData<double>? range, string name, out string error)
        {
            // A null range accepts any value. The bounds are inclusive: with a range of 0 to 100,
            // 100 passes and 100.5 fails with a message naming both ends.
            if (range.HasValue && (value < range.Value.Minimum || value > range.Value.Maximum))
            {
                error = $"{name} must be between {range.Value.Minimum} and {range.Value.Maximum}.";
                return false;
            }

            // On success the error is an empty string, not null.
            error = string.Empty;
            return true;
        }
    }
}
