/*
 * Translates a microscope settings message into a tree of DTOs. ToMicroscopeSettingsDto is the
 * entry point, and it works down section by section through helpers for camera, advanced camera,
 * optics, calibrations, scanning detector and scan settings. Each helper builds one DTO, copying
 * scalar fields unchanged and passing nested items and enum fields to smaller helpers below it.
 * The enum helpers map the message enums onto the shared-object enums with switches. Some of them
 * turn an Unknown value into null, and every one throws ArgumentOutOfRangeException for a value it
 * does not list. All members are static and share no state, so they can be called in any order.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
  using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings;
  using Rendario.Applications.Common.Omp.Interface;
  using Rendario.SharedObjects;
  using IlluminationMode = Rendario.SharedObjects.IlluminationMode;
  using Google.Protobuf.WellKnownTypes;
  using System;
  using System.Linq;
  using JalsaFen.VallaRex.Interfaces;

  public static class MicroscopeSettingsMessageExtensions
  {
    /// <summary>
    /// A null message gives null, not an exception. Otherwise any exception raised by a helper,
    /// such as one for an unlisted enum value, propagates out of this call and no DTO is returned.
    /// </summary>
    public static MicroscopeSettingsDto ToMicroscopeSettingsDto(this MicroscopeSettingsMessage microscopeSettings)
    {
      if (microscopeSettings is null)
      {
        return null;
      }

      // The six section helpers read their sub-message without a null check, so the message must
      // carry camera, advanced camera, optics, calibrations, scanning detector and scan settings.
      // Only the nested items further down may be missing: apertures, energy filter, TEM
      // magnification, I0, stage position, fractionation and dose fractions. Those come back as
      // null.
      return new MicroscopeSettingsDto
      {
        DisplayName = microscopeSettings.DisplayName,
        CameraSettings = GetCameraSettingsDto(microscopeSettings.CameraSettings),
        AdvancedCameraSettings = GetAdvancedCameraSettingsDto(microscopeSettings.AdvancedCameraSettings),
        OpticsSettings = GetOpticsSettingsDto(microscopeSettings.OpticsSettings),
        Calibrations = GetCalibrationsDto(microscopeSettings.Calibrations),
        ScanningDetector = GetScanningDetector(microscopeSettings.ScanningDetector),
        ScanSettings = GetScanSettings(microscopeSettings.ScanSettings)
      };
    }

    /// <summary>
    /// Readout area, binning and exposure values are copied one to one. The dark gain correction,
    /// camera location and shutter enums have no null case, so each must hold one of the values
    /// their switches list. Because this is an internal extension method, code elsewhere in the
    /// assembly can also convert a camera section on its own.
    /// </summary>
    internal static CameraSettingsDto GetCameraSettingsDto(this CameraSettingsMessage cameraSettings)
    {
      return new CameraSettingsDto
      {
        ReadoutX = cameraSettings.ReadoutX,
        ReadoutY = cameraSettings.ReadoutY,
        ReadoutWidth = cameraSettings.ReadoutWidth,
        ReadoutHeight = cameraSettings.ReadoutHeight,
        BinningX = cameraSettings.BinningX,
        BinningY = cameraSettings.BinningY,
        ExposureTime = cameraSettings.ExposureTime,
        PreExposureTime = cameraSettings.PreExposureTime,
        PreExposurePauseTime = cameraSettings.PreExposurePauseTime,
        DarkGainCorrection = ToDarkGainCorrection(cameraSettings.DarkGainCorrection),
        Name = cameraSettings.Name,
        CameraLocation = ToCameraLocation(cameraSettings.CameraLocation),
        Shutter = ToShutter(cameraSettings.Shutter)
      };
    }

    /// <summary>
    /// Flags and frame counts are copied directly. A missing fractionation sub-message becomes a
    /// null FractionationSettings, and a readout mode of Unknown becomes a null ReadoutMode instead
    /// of an error.
    /// </summary>
    private static AdvancedCameraSettingsDto GetAdvancedCameraSettingsDto(AdvancedCameraSettingsMessage advancedCameraSettings)
    {
      return new AdvancedCameraSettingsDto
      {
        CetaNoiseReductionEnabled = advancedCameraSettings.CetaNoiseReductionEnabled,
        CetaFramesSummed = advancedCameraSettings.CetaFramesSummed,
        ElectronCountingEnabled = advancedCameraSettings.ElectronCountingEnabled,
        AlignIntegratedImageEnabled = advancedCameraSettings.AlignIntegratedImageEnabled,
        SuperResolutionFactor = advancedCameraSettings.SuperResolutionFactor,
        FractionationSettings = GetFractionationSettingsDto(advancedCameraSettings.FractionationSettings),
        ReadoutMode = ToReadoutMode(advancedCameraSettings.ReadoutMode),
        RollingShutter = advancedCameraSettings.RollingShutter,
        ApplyDefinedShutter = advancedCameraSettings.ApplyDefinedShutter,
        FixedReadoutArea = advancedCameraSettings.FixedReadoutArea,
        EnableCompression = advancedCameraSettings.EnableCompression
      };
    }

    /// <summary>
    /// Focus, shift, tilt and stigmator values are copied unchanged as X/Y pairs. Probe mode,
    /// illumination mode and illumination probe sub mode map Unknown to null. Objective lens mode,
    /// projector mode, column operating mode and TEM sub mode have no null case and throw for
    /// anything their switch does not list.
    /// </summary>
    internal static OpticsSettingsDto GetOpticsSettingsDto(this OpticsSettingsMessage opticsSettings)
    {
      // The message spells the flags EftemOn and XlModeOn, while the DTO spells them EFTEMOn and
      // XLModeOn. Keep that pairing if either side is renamed.
      return new OpticsSettingsDto
      {
        SpotIndex = opticsSettings.SpotIndex,
        Intensity = opticsSettings.Intensity,
        BeamDiameter = opticsSettings.BeamDiameter,
        Focus = opticsSettings.Focus,
        DeFocus = opticsSettings.DeFocus,
        StemDeFocus = opticsSettings.StemDeFocus,
        TemMagnification = GetTemMagnificationDto(opticsSettings.TemMagnification),
        StemFieldOfView = opticsSettings.StemFieldOfView,
        StemMagnification = opticsSettings.StemMagnification,
        BeamConvergence = opticsSettings.BeamConvergence,
        CameraLength = opticsSettings.CameraLength,
        DiffractionFocus = opticsSettings.DiffractionFocus,
        ObjectiveLensMode = ToObjectiveLensMode(opticsSettings.ObjectiveLensMode),
        ProbeMode = ToProbeMode(opticsSettings.ProbeMode),
        IlluminationMode = ToIlluminationMode(opticsSettings.IlluminationMode),
        IlluminationProbeSubMode = ToIlluminationProbeSubMode(opticsSettings.IlluminationProbeSubMode),
        ProjectorMode = ToProjectorMode(opticsSettings.ProjectorMode),
        ColumnOperatingMode = ToColumnOperatingMode(opticsSettings.ColumnOperatingMode),
        ColumnOperatingTemSubMode = ToColumnOperatingTemSubMode(opticsSettings.ColumnOperatingTemSubMode),
        BeamTiltX = opticsSettings.BeamTiltX,
        BeamTiltY = opticsSettings.BeamTiltY,
        BeamShiftX = opticsSettings.BeamShiftX,
        BeamShiftY = opticsSettings.BeamShiftY,
        ImageShiftX = opticsSettings.ImageShiftX,
        ImageShiftY = opticsSettings.ImageShiftY,
        DiffractionShiftX = opticsSettings.DiffractionShiftX,
        DiffractionShiftY = opticsSettings.DiffractionShiftY,
        GunStigmatorX = opticsSettings.GunStigmatorX,
        GunStigmatorY = opticsSettings.GunStigmatorY,
        CondenserStigmatorX = opticsSettings.CondenserStigmatorX,
        CondenserStigmatorY = opticsSettings.CondenserStigmatorY,
        ObjectiveStigmatorX = opticsSettings.ObjectiveStigmatorX,
        ObjectiveStigmatorY = opticsSettings.ObjectiveStigmatorY,
        DiffractionStigmatorX = opticsSettings.DiffractionStigmatorX,
        DiffractionStigmatorY = opticsSettings.DiffractionStigmatorY,
        EFTEMOn = opticsSettings.EftemOn,
        XLModeOn = opticsSettings.XlModeOn,
        EnergyFilter = GetEnergyFilterDto(opticsSettings.EnergyFilter),
        Apertures = GetAperturesDto(opticsSettings.Apertures)
      };
    }

    /// <summary>
    /// Image shift size and the cryo box beam shift are copied directly. The I0 item goes through
    /// GetI0MeasurementDto, so a calibration without an I0 measurement yields a null I0.
    /// </summary>
    private static CalibrationsDto GetCalibrationsDto(CalibrationsMessage calibrations)
    {
      return new CalibrationsDto
      {
        ImageShiftWidth = calibrations.ImageShiftWidth,
        ImageShiftHeight = calibrations.ImageShiftHeight,
        I0 = GetI0MeasurementDto(calibrations.I0),
        CryoBoxImageBeamShiftX = calibrations.CryoBoxImageBeamShiftX,
        CryoBoxImageBeamShiftY = calibrations.CryoBoxImageBeamShiftY
      };
    }

    private static I0MeasurementDto GetI0MeasurementDto(I0MeasurementItem i0Measurement)
    {
      if (i0Measurement is null)
      {
        return null;
      }

      // MeasurementTimeUtc is a protobuf Timestamp, and ToDateTime turns it into a DateTime of
      // kind Utc. The measurement position may be null and then stays null.
      return new I0MeasurementDto
      {
        Value = i0Measurement.Value,
        MeasurementPosition = GetStagePositionDto(i0Measurement.MeasurementPosition),
        MeasurementDiameter = i0Measurement.MeasurementDiameter,
        MeasurementTimeUtc = i0Measurement.MeasurementTimeUtc.ToDateTime()
      };
    }

    /// <summary>
    /// GetI0MeasurementDto calls this here, but it is public and is not an extension method. A null
    /// input gives null; otherwise the five stage axes X, Y, Z, A and B are copied unchanged.
    /// </summary>
    public static StagePositionDto GetStagePositionDto(StagePositionItem stagePosition)
    {
      if (stagePosition is null)
      {
        return null;
      }

      return new StagePositionDto
      {
        X = stagePosition.X,
        Y = stagePosition.Y,
        Z = stagePosition.Z,
        A = stagePosition.A,
        B = stagePosition.B
      };
    }

    /// <summary>
    /// A null apertures item stays null. The C2, C3 and SA diameters are copied without conversion.
    /// </summary>
    private static AperturesDto GetAperturesDto(AperturesItem aperturesItem)
    {
      if (aperturesItem is null)
      {
        return null;
      }

      return new AperturesDto
      {
        C2ApertureDiameter = aperturesItem.C2ApertureDiameter,
        C3ApertureDiameter = aperturesItem.C3ApertureDiameter,
        SaApertureDiameter = aperturesItem.SaApertureDiameter
      };
    }

    /// <summary>
    /// A missing energy filter gives null. The voltages, slit and shift values are copied as they
    /// are, and an Unknown entrance aperture type becomes null through ToEntranceApertureType.
    /// </summary>
    private static EnergyFilterDto GetEnergyFilterDto(EnergyFilterItem energyFilter)
    {
      if (energyFilter is null)
      {
        return null;
      }

      return new EnergyFilterDto
      {
        AccelerationVoltageOffset = energyFilter.AccelerationVoltageOffset,
        DriftTubeVoltage = energyFilter.DriftTubeVoltage,
        EnergySelectionSlitInserted = energyFilter.EnergySelectionSlitInserted,
        EnergySelectionSlitWidth = energyFilter.EnergySelectionSlitWidth,
        EnergyShift = energyFilter.EnergyShift,
        EntranceApertureDiameter = energyFilter.EntranceApertureDiameter,
        EntranceApertureType = ToEntranceApertureType(energyFilter.EntranceApertureType)
      };
    }

    /// <summary>
    /// A missing magnification item gives null. The nominal magnification is copied, and an Unknown
    /// high magnification sub mode becomes null instead of throwing.
    /// </summary>
    private static TemMagnificationDto GetTemMagnificationDto(TemMagnificationItem temMagnification)
    {
      if (temMagnification is null)
      {
        return null;
      }

      return new TemMagnificationDto
      {
        NominalMagnification = temMagnification.NominalMagnification,
        HighMagnificationSubMode = ToHighMagnificationSubMode(temMagnification.HighMagnificationSubMode)
      };
    }

    /// <summary>
    /// A null input gives null. The fraction type has no Unknown case, so it must be one of the
    /// three listed types. Dose fractions pass through GetDoseFractions, which can also yield null.
    /// </summary>
    private static FractionationSettingsDto GetFractionationSettingsDto(FractionationSettingsMessage fractionationSettings)
    {
      if (fractionationSettings is null)
      {
        return null;
      }

      return new FractionationSettingsDto
      {
        Type = ToFractionationType(fractionationSettings.Type),
        Enabled = fractionationSettings.Enabled,
        NumberOfFractions = fractionationSettings.NumberOfFractions,
        DoseFractions = GetDoseFractions(fractionationSettings.DoseFractions)
      };
    }

    /// <summary>
    /// An empty collection yields null, just like a missing one, so a caller cannot tell "no
    /// fractions" from "empty list". Otherwise each item becomes a DoseFractionDto in source order.
    /// For example, items with frames 0–9 and 10–19 give a two-element list with the same start and
    /// end numbers.
    /// </summary>
    private static System.Collections.Generic.List<DoseFractionDto> GetDoseFractions(System.Collections.Generic.IReadOnlyCollection<DoseFractionItem> doseFractions)
    {
      if (doseFractions is null || !doseFractions.Any())
      {
        return null;
      }

      return doseFractions
        .Select(doseFraction => new DoseFractionDto()
        {
          StartFrameNumber = doseFraction.StartFrameNumber,
          EndFrameNumber = doseFraction.EndFrameNumber
        })
        .ToList();
    }

    /// <summary>
    /// Unlike the nullable enum mappings, an Unknown detector type maps to
    /// ScanningDetectorType.Unknown, not to null. Name, gain and offset are copied directly.
    /// </summary>
    private static ScanningDetectorDto GetScanningDetector(ScanningDetectorMessage scanningDetector)
    {
      return new ScanningDetectorDto
      {
        Name = scanningDetector.Name,
        DetectorType = ToScanningDetectorType(scanningDetector.DetectorType),
        Gain = scanningDetector.Gain,
        Offset = scanningDetector.Offset
      };
    }

    /// <summary>
    /// All twelve dwell, area, resolution and rotation values are copied with no conversion or
    /// range check.
    /// </summary>
    private static ScanSettingsDto GetScanSettings(ScanSettingsMessage scanSettings)
    {
      return new ScanSettingsDto
      {
        DwellTime = scanSettings.DwellTime,
        ReducedAreaX = scanSettings.ReducedAreaX,
        ReducedAreaY = scanSettings.ReducedAreaY,
        ReducedAreaWidth = scanSettings.ReducedAreaWidth,
        ReducedAreaHeight = scanSettings.ReducedAreaHeight,
        ResolutionWidth = scanSettings.ResolutionWidth,
        ResolutionHeight = scanSettings.ResolutionHeight,
        ScanRotation = scanSettings.ScanRotation,
        ScanAreaX = scanSettings.ScanAreaX,
        ScanAreaY = scanSettings.ScanAreaY,
        ScanAreaWidth = scanSettings.ScanAreaWidth,
        ScanAreaHeight = scanSettings.ScanAreaHeight
      };
    }

    /// <summary>
    /// This mapper shows the pattern shared by every switch below. Listed values map one to one,
    /// and Unknown maps to null only where the result is nullable. Any other value, such as an
    /// integer cast to the enum that matches no named case, throws ArgumentOutOfRangeException
    /// carrying the parameter name and the value.
    /// </summary>
    private static EntranceApertureType? ToEntranceApertureType(EntranceApertureTypeEnum entranceApertureType)
    {
      return entranceApertureType switch
      {
        EntranceApertureTypeEnum.EntranceaperturetypeUnknown => null,
        EntranceApertureTypeEnum.EntranceaperturetypeCircular => EntranceApertureType.Circular,
        EntranceApertureTypeEnum.EntranceaperturetypeMask => EntranceApertureType.Mask,
        _ => throw new ArgumentOutOfRangeException(nameof(entranceApertureType), entranceApertureType, null),
      };
    }

    /// <summary>
    /// No case yields null, so the input must be one of the four listed sub modes or the call
    /// throws.
    /// </summary>
    private static ColumnOperatingTemSubMode ToColumnOperatingTemSubMode(ColumnOperatingTemSubModeEnum columnOperatingTemSubMode)
    {
      return columnOperatingTemSubMode switch
      {
        ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeBrightfield => ColumnOperatingTemSubMode.Brightfield,
        ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeDarkfield => ColumnOperatingTemSubMode.Darkfield,
        ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeAcdarkfield => ColumnOperatingTemSubMode.Acdarkfield,
        ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeHolography => ColumnOperatingTemSubMode.Holography,
        _ => throw new ArgumentOutOfRangeException(nameof(columnOperatingTemSubMode), columnOperatingTemSubMode, null),
      };
    }

    /// <summary>
    /// Only TEM and STEM are accepted. Every other value throws.
    /// </summary>
    private static ColumnOperatingMode ToColumnOperatingMode(ColumnOperatingModeEnum columnOperatingMode)
    {
      return columnOperatingMode switch
      {
        ColumnOperatingModeEnum.ColumnoperatingmodeTem => ColumnOperatingMode.Tem,
        ColumnOperatingModeEnum.ColumnoperatingmodeStem => ColumnOperatingMode.Stem,
        _ => throw new ArgumentOutOfRangeException(nameof(columnOperatingMode), columnOperatingMode, null),
      };
    }

    /// <summary>
    /// Only diffraction and imaging are accepted. Every other value throws.
    /// </summary>
    private static ProjectorMode ToProjectorMode(ProjectorModeEnum projectorMode)
    {
      return projectorMode switch
      {
        ProjectorModeEnum.ProjectormodeDiffraction => ProjectorMode.Diffraction,
        ProjectorModeEnum.ProjectormodeImaging => ProjectorMode.Imaging,
        _ => throw new ArgumentOutOfRangeException(nameof(projectorMode), projectorMode, null),
      };
    }

    /// <summary>
    /// Unknown becomes null. Small angle and large angle map directly, and anything else throws.
    /// </summary>
    private static IlluminationProbeSubMode? ToIlluminationProbeSubMode(IlluminationProbeSubModeEnum illuminationProbeSubMode)
    {
      return illuminationProbeSubMode switch
      {
        IlluminationProbeSubModeEnum.IlluminationprobesubmodeUnknown => null,
        IlluminationProbeSubModeEnum.IlluminationprobesubmodeSmallangle => IlluminationProbeSubMode.Smallangle,
        IlluminationProbeSubModeEnum.IlluminationprobesubmodeLargeangle => IlluminationProbeSubMode.Largeangle,
        _ => throw new ArgumentOutOfRangeException(nameof(illuminationProbeSubMode), illuminationProbeSubMode, null),
      };
    }

    /// <summary>
    /// Unknown becomes null. Parallel, probe, C2 off and C3 off map to their same-named
    /// counterparts, and anything else throws.
    /// </summary>
    private static IlluminationMode? ToIlluminationMode(IlluminationModeEnum illuminationMode)
    {
      return illuminationMode switch
      {
        IlluminationModeEnum.IlluminationmodeUnknown => null,
        IlluminationModeEnum.IlluminationmodeParallel => IlluminationMode.Parallel,
        IlluminationModeEnum.IlluminationmodeProbe => IlluminationMode.Probe,
        IlluminationModeEnum.IlluminationmodeC2Off => IlluminationMode.C2Off,
        IlluminationModeEnum.IlluminationmodeC3Off => IlluminationMode.C3Off,
        _ => throw new ArgumentOutOfRangeException(nameof(illuminationMode), illuminationMode, null),
      };
    }

    /// <summary>
    /// Unknown becomes null. Nanoprobe and microprobe map directly, and anything else throws.
    /// </summary>
    private static ProbeMode? ToProbeMode(ProbeModeEnum probeMode)
    {
      return probeMode switch
      {
        ProbeModeEnum.ProbemodeUnknown => null,
        ProbeModeEnum.ProbemodeNanoprobe => ProbeMode.Nanoprobe,
        ProbeModeEnum.ProbemodeMicroprobe => ProbeMode.Microprobe,
        _ => throw new ArgumentOutOfRangeException(nameof(probeMode), probeMode, null),
      };
    }

    /// <summary>
    /// Only the three named lens modes are accepted, with no null result.
    /// </summary>
    private static ObjectiveLensMode ToObjectiveLensMode(ObjectiveLensModeEnum objectiveLensMode)
    {
      return objectiveLensMode switch
      {
        ObjectiveLensModeEnum.ObjectivelensmodeLm => ObjectiveLensMode.Lm,
        ObjectiveLensModeEnum.ObjectivelensmodeHm => ObjectiveLensMode.Hm,
        ObjectiveLensModeEnum.ObjectivelensmodeLorentz => ObjectiveLensMode.Lorentz,
        _ => throw new ArgumentOutOfRangeException(nameof(objectiveLensMode), objectiveLensMode, null),
      };
    }

    /// <summary>
    /// Unknown becomes null. The Mi, Sa and Mh sub modes map by name, and anything else throws.
    /// </summary>
    private static HighMagnificationSubMode? ToHighMagnificationSubMode(HighMagnificationSubModeEnum highMagnificationSubMode)
    {
      return highMagnificationSubMode switch
      {
        HighMagnificationSubModeEnum.HighmagnificationsubmodeUnknown=> null,
        HighMagnificationSubModeEnum.HighmagnificationsubmodeMi => HighMagnificationSubMode.Mi,
        HighMagnificationSubModeEnum.HighmagnificationsubmodeSa => HighMagnificationSubMode.Sa,
        HighMagnificationSubModeEnum.HighmagnificationsubmodeMh => HighMagnificationSubMode.Mh,
        _ => throw new ArgumentOutOfRangeException(nameof(highMagnificationSubMode), highMagnificationSubMode, null),
      };
    }

    /// <summary>
    /// No Unknown case exists here, so a message without one of the three fraction types makes the
    /// whole conversion throw.
    /// </summary>
    private static FractionationType ToFractionationType(FractionationTypeEnum fractionationType)
    {
      return fractionationType switch
      {
        FractionationTypeEnum.FractionationtypeEquidistantfractionation => FractionationType.EquidistantFractionation,
        FractionationTypeEnum.FractionationtypeVaridistantfractionation => FractionationType.VaridistantFractionation,
        FractionationTypeEnum.FractionationtypeAllframesfractionation => FractionationType.AllFramesFractionation,
        _ => throw new ArgumentOutOfRangeException(nameof(fractionationType), fractionationType, null),
      };
    }

    /// <summary>
    /// Unknown becomes null. High speed and high quality map directly.
    /// </summary>
    private static ReadoutMode? ToReadoutMode(ReadoutModeEnum readoutMode)
    {
      return readoutMode switch
      {
        ReadoutModeEnum.ReadoutmodeUnknown => null,
        ReadoutModeEnum.ReadoutmodeHighspeed => ReadoutMode.Highspeed,
        ReadoutModeEnum.ReadoutmodeHighquality => ReadoutMode.Highquality,
        _ => throw new ArgumentOutOfRangeException(nameof(readoutMode), readoutMode, null),
      };
    }

    /// <summary>
    /// None, dark and dark-plus-gain are accepted. Any other value throws.
    /// </summary>
    private static DarkGainCorrection ToDarkGainCorrection(DarkGainCorrectionEnum darkGainCorrection)
    {
      return darkGainCorrection switch
      {
        DarkGainCorrectionEnum.DarkgaincorrectionNone => DarkGainCorrection.None,
        DarkGainCorrectionEnum.DarkgaincorrectionDark => DarkGainCorrection.Dark,
        DarkGainCorrectionEnum.DarkgaincorrectionDarkgain => DarkGainCorrection.DarkGain,
        _ => throw new ArgumentOutOfRangeException(nameof(darkGainCorrection), darkGainCorrection, null),
      };
    }

    /// <summary>
    /// The two energy filter locations are kept distinct. Every location not listed throws rather
    /// than falling back to a default.
    /// </summary>
    private static CameraLocation ToCameraLocation(CameraLocationEnum cameraLocation)
    {
      return cameraLocation switch
      {
        CameraLocationEnum.CameralocationWideangle => CameraLocation.Wideangle,
        CameraLocationEnum.CameralocationAbovemainscreen => CameraLocation.Abovemainscreen,
        CameraLocationEnum.CameralocationBottommounted => CameraLocation.Bottommounted,
        CameraLocationEnum.CameralocationEnergyfilterextraport => CameraLocation.EnergyFilterExtraPort,
        CameraLocationEnum.CameralocationEnergyfilter => CameraLocation.EnergyFilter,
        _ => throw new ArgumentOutOfRangeException(nameof(cameraLocation), cameraLocation, null),
      };
    }

    /// <summary>
    /// Each of the four shutter positions maps by name. Any other value throws.
    /// </summary>
    private static Shutter ToShutter(ShutterEnum shutter)
    {
      return shutter switch
      {
        ShutterEnum.ShutterPrespecimen => Shutter.PreSpecimen,
        ShutterEnum.ShutterPostspecimen => Shutter.PostSpecimen,
        ShutterEnum.ShutterCamera => Shutter.Camera,
        ShutterEnum.ShutterFilter => Shutter.Filter,
        _ => throw new ArgumentOutOfRangeException(nameof(shutter), shutter, null),
      };
    }

    /// <summary>
    /// Six values are accepted, including Unknown, which passes through as Unknown instead of
    /// becoming null.
    /// </summary>
    private static ScanningDetectorType ToScanningDetectorType(ScanningDetectorTypeEnum scanningDetectorTypeEnum)
    {
      return scanningDetectorTypeEnum switch
      {
        ScanningDetectorTypeEnum.ScanningdetectortypeBackscatter => ScanningDetectorType.Backscatter,
        ScanningDetectorTypeEnum.ScanningdetectortypeBrightfield => ScanningDetectorType.Brightfield,
        ScanningDetectorTypeEnum.ScanningdetectortypeDarkfield => ScanningDetectorType.Darkfield,
        ScanningDetectorTypeEnum.ScanningdetectortypeHaadf => ScanningDetectorType.Haadf,
        ScanningDetectorTypeEnum.ScanningdetectortypeSecondaryelectrons => ScanningDetectorType.SecondaryElectrons,
        ScanningDetectorTypeEnum.ScanningdetectortypeUnknown => ScanningDetectorType.Unknown,
        _ => throw new ArgumentOutOfRangeException(nameof(scanningDetectorTypeEnum), scanningDetectorTypeEnum, null),
      };
    }
  }
}
