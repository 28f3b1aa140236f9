/*
 * Reads the microscope's state and acts on it through the Instrument property, which calls the
 * provider's CreateInstrument on every read, so each call works on whatever instrument the
 * provider returns at that moment. The TEM and STEM optics reads share ReadModes, which fills
 * mode, spot, beam diameter and camera length. Each read then adds its own intensity and
 * magnification. Detector lookups share Detectors, which joins cameras and STEM detectors and
 * drops nulls, and FindDetector, which matches on the name. Aperture queries build on
 * GetApertureMechanism.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using ApertureType = Rendario.Applications.Common.Omp.Interface.ApertureType;
using SourceType = Rendario.Applications.Common.Omp.Interface.SourceType;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <summary>
/// The application's view of the microscope, read from and acted on through the instrument that
/// the instrument provider hands out (the offline instrument when working offline).
/// </summary>
public class MicroscopeService : IMicroscopeService
{
    private IOmpInstrumentProvider InstrumentProvider { get; }

    public MicroscopeService(IOmpInstrumentProvider instrumentProvider)
    {
        InstrumentProvider = instrumentProvider.ThrowWhenNull(nameof(instrumentProvider));
    }

    /// <summary>
    /// This value is not cached. Every use calls CreateInstrument again, so GetCurrentTemOptics,
    /// which reads it several times, asks the provider each time.
    /// </summary>
    private IInstrument Instrument => InstrumentProvider.CreateInstrument();

    /// <summary>
    /// Fills a new Optics through the overload that takes one, so both overloads give the same
    /// values.
    /// </summary>
    public Optics GetCurrentTemOptics()
    {
        var optics = new Optics();
        GetCurrentTemOptics(optics);
        return optics;
    }

    /// <summary>
    /// Fills the given optics in place. ReadModes sets the mode fields, intensity comes from the
    /// illumination, and magnification comes from the projection, with its sub-mode mapped by
    /// ToHighMagnificationSubMode.
    /// </summary>
    public void GetCurrentTemOptics(Optics optics)
    {
        var illumination = ReadModes(optics);
        optics.Intensity = illumination.Intensity;
        optics.TemMagnification = new TemMagnification
        {
            NominalMagnification = Instrument.Column.Optics.Projection.Magnification,
            HighMagnificationSubMode = ToHighMagnificationSubMode(Instrument.Column.Optics.Projection.OpticalSubMode)
        };
    }

    public Optics GetCurrentStemOptics()
    {
        var optics = new Optics();
        GetCurrentStemOptics(optics);
        return optics;
    }

    /// <summary>
    /// Here intensity and magnification come from the illumination's STEM values, and no
    /// high-magnification sub-mode is set, so TemMagnification holds only the nominal value.
    /// </summary>
    public void GetCurrentStemOptics(Optics optics)
    {
        var illumination = ReadModes(optics);
        optics.Intensity = illumination.StemIntensity;
        optics.TemMagnification = new TemMagnification { NominalMagnification = illumination.StemMagnification };
    }

    /// <summary>
    /// Returns the given name unchanged when no camera or STEM detector has that name, or when the
    /// found detector's commercial name is null.
    /// </summary>
    public string GetDetectorCommercialName(string detectorName)
    {
        return FindDetector(detectorName)?.CommercialName ?? detectorName;
    }

    public bool IsEftemOn() => Instrument.Column.Mode.Eftem;

    public bool IsBioQuantumPresent() => Instrument.Detectors.Cameras.OfType<IBioQuantumCameraDetector>().Any();

    public bool IsPhasePlateAvailable() => Instrument.Configuration.PhasePlateAvailable;

    public Version GetTemServerVersion() => Instrument.Configuration.TemServerVersion;

    /// <summary>
    /// True only when the objective mechanism exists, is inserted and its selected aperture is a
    /// phase plate. A missing mechanism or no selected aperture gives false.
    /// </summary>
    public bool IsPhasePlateInserted()
    {
        var objective = GetApertureMechanism(ApertureMechanismId.OBJ);
        return objective != null && objective.State == ApertureMechanismState.Inserted && objective.SelectedAperture?.Type == ApertureType.PhasePlate;
    }

    /// <summary>
    /// Autoloader X: the autoloader of the nitrogen cryo-loader stage.
    /// </summary>
    public bool IsAutoloaderXAvailable()
    {
        var configuration = Instrument.Configuration;
        return configuration.AutoloaderAvailable && configuration.StageType == Rendario.Applications.Common.Omp.Interface.Types.StageType.NitrogenCryoLoaderStage;
    }

    public bool IsThermionicGun() => Instrument.Column.Source.Type == SourceType.Thermionic;

    public bool HasCFEG() => Instrument.Column.Source.Type == SourceType.ColdFieldEmissionGun;

    /// <summary>
    /// A null vibration manager reads as disabled.
    /// </summary>
    public bool IsAutomaticAvoidVibrationEnabled() => Instrument.VibrationManager?.IsAutomaticAvoidVibrationEnabled() ?? false;

    public void SetAutomaticAvoidVibration(bool enabled)
    {
        Instrument.VibrationManager.SetAutomaticAvoidVibrationEnabled(enabled);
    }

    public bool AreColumnValvesClosed() => Instrument.Vacuum.ColumnValvesState == ValveState.Closed;

    public void OpenColumnValves()
    {
        Instrument.Vacuum.OpenColumnValves();
    }

    public void CloseColumnValves()
    {
        Instrument.Vacuum.CloseColumnValves();
    }

    /// <summary>
    /// Null when the source has no field-emission part, or when that part doesn't support beam
    /// current.
    /// </summary>
    public double? GetBeamCurrent()
    {
        var source = Instrument.Column.Source.FieldEmissionSource;
        return source != null && source.IsBeamCurrentSupported ? source.BeamCurrent : (double?)null;
    }

    /// <summary>
    /// The span of the X axis, maximum minus minimum. For example, limits of -1 and 1 give 2.
    /// </summary>
    public double GetFullReachableStageRange()
    {
        var limits = Instrument.Column.Stage.GetAxesLimits(StageAxisMask.X);
        return limits.Maximum - limits.Minimum;
    }

    /// <summary>
    /// A camera takes gain references when it offers at least one kind of them.
    /// </summary>
    public bool CanAcquireGainReference(string cameraName)
    {
        // The pattern match gives false for an unknown name, or for a detector that doesn't
        // implement IReferenceAcquisition, before the supported types are asked for.
        return FindDetector(cameraName) is IReferenceAcquisition reference && reference.GetSupportedGainReferenceTypes().Count > 0;
    }

    /// <summary>
    /// The instrument holds one set of cameras and detectors for every optical mode and
    /// magnification series.
    /// </summary>
    public IEnumerable<string> GetAvailableCameraDetectorNames(OpticalMode? opticalMode, MagnificationSeries series)
    {
        // Both arguments are ignored. ToList takes the names of cameras and STEM detectors as they
        // are at the moment of the call.
        return Detectors.Select(d => d.Name).ToList();
    }

    /// <summary>
    /// An unknown camera gives a setting without a detector.
    /// </summary>
    public ICameraSetting GetCameraSetting(string cameraName)
    {
        // Takes the first camera with that exact name. When none matches, both the detector and
        // the default parameters passed to the setting are null.
        var camera = Instrument.Detectors.Cameras.FirstOrDefault(c => c.Name == cameraName);
        return new CameraSetting(camera, camera?.GetDefaultAcqParams());
    }

    /// <summary>
    /// The offline instrument holds its calibrations for every camera, optical mode and series.
    /// </summary>
    public IEnumerable<string> GetCalibratedCameraDetectorNames(OpticalMode opticalMode, MagnificationSeries series)
    {
        // Unlike GetAvailableCameraDetectorNames, this lists cameras only, without STEM detectors,
        // and it also ignores both arguments.
        return Instrument.Detectors.Cameras.Select(c => c.Name).ToList();
    }

    /// <summary>
    /// Null when the instrument has no storage information.
    /// </summary>
    public string GetRootStoragePath() => Instrument.StorageInformation?.RootStoragePath;

    public IApertureMechanism GetApertureMechanism(ApertureMechanismId id)
    {
        // Null when the column has no mechanism with that id.
        return Instrument.Column.ApertureMechanisms.FirstOrDefault(m => m.Id == id);
    }

    public IAperture GetLargestCircularAperture(ApertureMechanismId id)
    {
        // Picks the classic aperture with the greatest diameter. For classic diameters 50, 100 and
        // 70 it gives the 100 one. It is null when the mechanism is missing or has no classic
        // aperture.
        return GetApertureMechanism(id)?.Apertures.Where(a => a.Type == ApertureType.Classic).OrderByDescending(a => a.Diameter).FirstOrDefault();
    }

    private IEnumerable<IDetector> Detectors
    {
        get
        {
            var detectors = Instrument.Detectors;
            // Cameras come before STEM detectors, so FindDetector picks a camera when a camera and
            // a STEM detector share a name.
            return detectors.Cameras.Cast<IDetector>().Concat(detectors.StemDetectors).Where(d => d != null);
        }
    }

    private IDetector FindDetector(string name) => Detectors.FirstOrDefault(d => d.Name == name);

    /// <summary>
    /// Reads the column's mode, spot and beam diameter into the optics and gives the illumination.
    /// </summary>
    private IIllumination ReadModes(Optics optics)
    {
        var column = Instrument.Column;
        var mode = column.Mode;
        var illumination = column.Optics.Illumination;
        optics.ColumnOperatingMode = mode.ColumnOperatingMode;
        optics.ProjectorMode = mode.ProjectorMode;
        optics.ObjectiveLensMode = mode.ObjectiveLensMode;
        optics.EFTEMOn = mode.Eftem;
        optics.ProbeMode = mode.ProbeMode;
        optics.IlluminationMode = mode.IlluminationMode;
        optics.IlluminationProbeSubMode = mode.IlluminationProbeSubMode;
        // The illumination holds the spot index as an unsigned value, and the optics store it as
        // an int.
        optics.SpotIndex = (int)illumination.SpotSizeIndex;
        optics.BeamDiameter = illumination.IlluminatedAreaDiameter;
        optics.Cameralength = column.Optics.Projection.CameraLength;
        // Returned so the TEM and STEM reads take their intensity and magnification from this same
        // illumination object instead of fetching the instrument again.
        return illumination;
    }

    public void RegisterOffloadingHandler(IOffloadingHandler offloadingHandler)
    {
        Instrument.Detectors.RegisterOffloadingHandler(offloadingHandler);
    }

    private static HighMagnificationSubMode ToHighMagnificationSubMode(OpticalSubMode subMode)
    {
        // Mh and NanoProbe both map to Mh, and Mini maps to Mi. Any other sub-mode falls to SA.
        switch (subMode)
        {
            case OpticalSubMode.Mh:
            case OpticalSubMode.NanoProbe:
                return HighMagnificationSubMode.Mh;
            case OpticalSubMode.Mini:
                return HighMagnificationSubMode.Mi;
            default:
                return HighMagnificationSubMode.SA;
        }
    }
}
