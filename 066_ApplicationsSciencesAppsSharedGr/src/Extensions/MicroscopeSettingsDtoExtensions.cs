/*
 * Converts a microscope settings DTO into two target forms: the object model used for acquisition
 * (MicroscopeSettings with Acquisition, Optics and DirectCalibrations) and the protobuf
 * MicroscopeSettingsMessage. Each top-level entry point checks the root DTO for null and then
 * passes every sub-DTO to a private helper. Most helpers build a fresh target object, but the
 * scanning detector and scan settings helpers write into objects that the new Acquisition already
 * exposes. Optional sub-DTOs such as advanced camera settings, energy filter, apertures and I0
 * measurement produce null, or an empty dictionary, when absent. The enum helpers at the end
 * translate domain enums into protobuf enums: a null nullable enum maps to the Unknown member, and
 * any unlisted value throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Rendario.Drawing;
using IlluminationMode = Rendario.SharedObjects.IlluminationMode;
using Rendario.Types;
using Google.Protobuf.WellKnownTypes;
using JalsaFen.VallaRex.Interfaces;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
    /// <summary>
    /// Every member is static. The public members are ToMicroscopeSettings and
    /// ToMicroscopeSettingsMessage, plus the per-section converters GetCamera, GetOptics,
    /// GetCameraSettingsMessage, GetOpticsSettingsMessage and ToStagePositionItem, which can also
    /// be called on their own.
    /// </summary>
    public static class MicroscopeSettingsDtoExtensions
    {
        #region Dtos to Omp

        /// <summary>
        /// Builds the acquisition-side settings from a DTO. Camera, optics and calibrations are
        /// created inside the object initializer. Camera, optics, calibrations, scanning detector
        /// and scan settings are read without null checks, so they must be present; advanced camera
        /// settings may be null.
        /// </summary>
        public static MicroscopeSettings ToMicroscopeSettings(this MicroscopeSettingsDto microscopeSettingsDto)
        {
            // A null root returns null before any sub-DTO is touched.
            if (microscopeSettingsDto == null)
            {
                return null;
            }

            // The camera combines the basic and advanced camera DTOs; the advanced settings become
            // its CameraSpecificInput dictionary.
            var microscopeSettings = new MicroscopeSettings
            {
                DisplayName = microscopeSettingsDto.DisplayName,

                Acquisition = new Acquisition
                {
                    Camera = GetCamera(microscopeSettingsDto.CameraSettings, microscopeSettingsDto.AdvancedCameraSettings),
                }, 
                
                Optics = GetOptics(microscopeSettingsDto.OpticsSettings),
                DirectCalibrations = GetDirectCalibrations(microscopeSettingsDto.Calibrations)
            };

            // These two calls run after the initializer because they mutate the ScanningDetector
            // and ScanSettings objects reached through the Acquisition created above, rather than
            // assigning new ones.
            ApplyScanningDetectorDto(microscopeSettings.Acquisition.ScanningDetector, microscopeSettingsDto.ScanningDetector);
            ApplyScanSettings(microscopeSettings.Acquisition.ScanSettings, microscopeSettingsDto.ScanSettings);
            return microscopeSettings;
        }

        /// <summary>
        /// Copies gain, offset, name and detector type onto an existing detector object. The
        /// detector type is assigned directly here, whereas the protobuf path converts it with
        /// ToScanningDetectorTypeEnum.
        /// </summary>
        private static void ApplyScanningDetectorDto(ScanningDetector scanningDetector, ScanningDetectorDto scanningDetectorDto)
        {
            scanningDetector.Gain = scanningDetectorDto.Gain;
            scanningDetector.Offset = scanningDetectorDto.Offset;
            scanningDetector.Name = scanningDetectorDto.Name;
            scanningDetector.DetectorType = scanningDetectorDto.DetectorType;
        }

        /// <summary>
        /// Overwrites dwell time, reduced area, scan area, resolution and rotation on the target.
        /// ReducedArea is always reassigned, even to null, so a reduced area left from earlier
        /// settings does not survive.
        /// </summary>
        private static void ApplyScanSettings(ScanSettings acquisitionScanSettings, ScanSettingsDto scanSettings)
        {
            acquisitionScanSettings.DwellTime = scanSettings.DwellTime;

            // A reduced area needs all four optional parts. Example: X=10, Y=20, Width=100,
            // Height=50 gives Rectangle(10, 20, 100, 50). If only Height is missing, ReducedArea
            // becomes null and the other three values are dropped.
            if (scanSettings.ReducedAreaX.HasValue && scanSettings.ReducedAreaY.HasValue &&
                scanSettings.ReducedAreaWidth.HasValue && scanSettings.ReducedAreaHeight.HasValue)
            {
                acquisitionScanSettings.ReducedArea = new System.Drawing.Rectangle(scanSettings.ReducedAreaX.Value, scanSettings.ReducedAreaY.Value,
                                                                            scanSettings.ReducedAreaWidth.Value, scanSettings.ReducedAreaHeight.Value);
            }
            else
            {
                acquisitionScanSettings.ReducedArea = null;
            }
            // Scan area and resolution come from non-nullable ints, so they are always built.
            // Resolution carries only a width and a height, so it is a Size rather than a
            // Rectangle.
            acquisitionScanSettings.ScanArea = new System.Drawing.Rectangle(scanSettings.ScanAreaX, scanSettings.ScanAreaY, scanSettings.ScanAreaWidth, scanSettings.ScanAreaHeight);
            acquisitionScanSettings.Resolution = new System.Drawing.Size(scanSettings.ResolutionWidth, scanSettings.ResolutionHeight);
            acquisitionScanSettings.ScanRotation = scanSettings.ScanRotation;
        }
        
        /// <summary>
        /// Calibrations must be present here; only the nested I0 measurement may be absent, in
        /// which case GetIOMeasurement leaves I0 null. The image shift becomes a SizeF built from
        /// width and height, and the cryo-box beam shift becomes a PointF built from X and Y.
        /// </summary>
        private static DirectCalibrations GetDirectCalibrations(CalibrationsDto calibrations)
        {
            return new DirectCalibrations
            {
                ImageShift = new System.Drawing.SizeF(calibrations.ImageShiftWidth, calibrations.ImageShiftHeight),
                I0 = GetIOMeasurement(calibrations.I0),
                CryoBoxImageBeamShift = new System.Drawing.PointF(calibrations.CryoBoxImageBeamShiftX, calibrations.CryoBoxImageBeamShiftY)
            };
        }
        
        /// <summary>
        /// Turns the optional advanced camera DTO into a string-keyed bag of values. A key is added
        /// only when its DTO value is present, so absent settings are left out rather than stored
        /// as defaults. Example: if only ReadoutMode and EnableCompression are set, the dictionary
        /// holds exactly those two keys with their unwrapped values.
        /// </summary>
        private static Dictionary<string, object> GetCameraSpecificInput(AdvancedCameraSettingsDto advancedCameraSettings)
        {
            var cameraSpecificInput = new Dictionary<string, object>();
            // Missing advanced settings yield an empty dictionary, not null, so
            // CameraSpecificInput is always set.
            if (advancedCameraSettings == null)
            {
                return cameraSpecificInput;
            }

            if (advancedCameraSettings.CetaNoiseReductionEnabled.HasValue)
            {
                // Each key string is used once in this method, so Add never meets a duplicate key
                // and cannot throw for that reason.
                cameraSpecificInput.Add("CetaNoiseReductionEnabled", advancedCameraSettings.CetaNoiseReductionEnabled.Value);
            }
                
            if (advancedCameraSettings.CetaFramesSummed.HasValue)
            {
                cameraSpecificInput.Add("CetaFramesSummed", advancedCameraSettings.CetaFramesSummed.Value);
            }
                
            if (advancedCameraSettings.ElectronCountingEnabled.HasValue)
            {
                cameraSpecificInput.Add("ElectronCountingEnabled", advancedCameraSettings.ElectronCountingEnabled.Value);
            }
                
            if (advancedCameraSettings.AlignIntegratedImageEnabled.HasValue)
            {
                cameraSpecificInput.Add("AlignIntegratedImageEnabled", advancedCameraSettings.AlignIntegratedImageEnabled.Value);
            }
                
            if (advancedCameraSettings.SuperResolutionFactor.HasValue)
            {
                cameraSpecificInput.Add("SuperResolutionFactor", advancedCameraSettings.SuperResolutionFactor.Value);
            }
                
            if (advancedCameraSettings.ReadoutMode.HasValue)
            {
                cameraSpecificInput.Add("ReadoutMode", advancedCameraSettings.ReadoutMode.Value);
            }
                
            if (advancedCameraSettings.RollingShutter.HasValue)
            {
                cameraSpecificInput.Add("RollingShutter", advancedCameraSettings.RollingShutter.Value);
            }

            if (advancedCameraSettings.ApplyDefinedShutter.HasValue)
            {
                cameraSpecificInput.Add("ApplyDefinedShutter", advancedCameraSettings.ApplyDefinedShutter.Value);
            }

            // FixedReadoutArea is tested against null and stored as the DTO holds it, while the
            // other entries are unwrapped with .Value.
            if (advancedCameraSettings.FixedReadoutArea != null)
            {
                cameraSpecificInput.Add("FixedReadoutArea", advancedCameraSettings.FixedReadoutArea);
            }

            if (advancedCameraSettings.EnableCompression.HasValue)
            {
                cameraSpecificInput.Add("EnableCompression", advancedCameraSettings.EnableCompression.Value);
            }

            // Fractionation is stored as a constructed IFractionationType object rather than as
            // the DTO. An unsupported type throws in GetFractionationType and aborts the whole
            // conversion.
            if (advancedCameraSettings.FractionationSettings != null)
            {
                var fractionationType = GetFractionationType(advancedCameraSettings.FractionationSettings);
                cameraSpecificInput.Add("FractionationSettings", fractionationType);
            }

            return cameraSpecificInput;
        }

        /// <summary>
        /// Chooses the fractionation object from Type alone; Enabled is not read. Equidistant uses
        /// NumberOfFractions, varidistant uses the explicit DoseFractions list, and all-frames uses
        /// neither.
        /// </summary>
        private static IFractionationType GetFractionationType(FractionationSettingsDto fractionationSettings)
        {
            var fractionationType = fractionationSettings.Type;
            switch (fractionationType)
            {
                case FractionationType.Equidistantfractionation:
                    // The equidistant object is created first and is then given its fraction count
                    // through SetNumberOfFractions.
                    var equidistantFractionation = new EquidistantFractionation();
                    equidistantFractionation.SetNumberOfFractions(fractionationSettings.NumberOfFractions);
                    return equidistantFractionation;
                case FractionationType.Varidistantfractionation:
                    // Frame ranges come from DoseFractions, which must not be null on this path.
                    var varidistantFractionation = new VaridistantFractionation
                    {
                        DoseFractions = GetDoseFractions(fractionationSettings.DoseFractions)
                    };
                    return varidistantFractionation;
                case FractionationType.Allframesfractionation:
                    return new EerFractionation();
                // FractionationType.None also reaches this branch and throws.
                // ToFractionationTypeEnum, by contrast, maps None to Unknown, so the same DTO
                // converts to protobuf but not to the object model.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// ToList runs the projection once, so the result is a fixed list and later reads do not
        /// re-run Select over the DTO. A null input makes Select throw ArgumentNullException. Each
        /// item keeps its start and end frame in the original order.
        /// </summary>
        private static IEnumerable<IDoseFractionDefinition> GetDoseFractions(IEnumerable<DoseFractionDto> doseFractions)
        {
            return doseFractions.Select(item => new DoseFractionDefinition(
                item.StartFrameNumber, item.EndFrameNumber)).ToList();
        }

        /// <summary>
        /// Null in gives null out. Otherwise all seven filter fields are copied unchanged, and the
        /// entrance aperture type stays in its domain enum.
        /// </summary>
        private static EnergyFilter GetEnergyFilter(EnergyFilterDto energyFilter)
        {
            if (energyFilter == null)
            {
                return null;
            }
            return new EnergyFilter
            {
                AccelerationVoltageOffset = energyFilter.AccelerationVoltageOffset,
                DriftTubeVoltage = energyFilter.DriftTubeVoltage,
                EnergySelectionSlitInserted = energyFilter.EnergySelectionSlitInserted,
                EnergySelectionSlitWidth = energyFilter.EnergySelectionSlitWidth,
                EnergyShift = energyFilter.EnergyShift,
                EntranceApertureDiameter = energyFilter.EntranceApertureDiameter,
                EntranceApertureType = energyFilter.EntranceApertureType
            };
        }

        /// <summary>
        /// Each aperture is built only when its diameter is present. Example: C2ApertureDiameter=50
        /// with the other two null gives an Apertures whose C2Aperture has Diameter 50 and whose
        /// C3Aperture and SaAperture are null.
        /// </summary>
        private static Apertures GetApertures(AperturesDto apertures)
        {
            if (apertures == null)
            {
                return null;
            }
            return new Apertures
            {
                C2Aperture = apertures.C2ApertureDiameter.HasValue ? new C2Aperture { Diameter = apertures.C2ApertureDiameter.Value } : null,
                C3Aperture = apertures.C3ApertureDiameter.HasValue ? new C3Aperture { Diameter = apertures.C3ApertureDiameter.Value } : null,
                SaAperture = apertures.SaApertureDiameter.HasValue ? new SaAperture { Diameter = apertures.SaApertureDiameter.Value } : null
            };
        }

        /// <summary>
        /// A missing measurement returns null. Value, diameter and time are copied directly, and
        /// the time's DateTime kind is left as it is, unlike the protobuf path, which converts it
        /// to UTC.
        /// </summary>
        private static I0Measurement GetIOMeasurement(I0MeasurementDto ioMeasurementDto)
        {
            if (ioMeasurementDto == null)
            {
                return null;
            }
            var measurement = new I0Measurement
            {
                Value = ioMeasurementDto.Value,
                MeasurementDiameter = ioMeasurementDto.MeasurementDiameter,
                MeasurementTime = ioMeasurementDto.MeasurementTimeUtc
            };
            // A missing position is skipped, so MeasurementPosition keeps whatever value the new
            // I0Measurement has. A present position has its five axes X, Y, Z, A and B copied one
            // to one into a new StagePosition.
            if (ioMeasurementDto.MeasurementPosition != null)
            {
                measurement.MeasurementPosition = new StagePosition
                {
                    X = ioMeasurementDto.MeasurementPosition.X,
                    Y = ioMeasurementDto.MeasurementPosition.Y,
                    Z = ioMeasurementDto.MeasurementPosition.Z,
                    A = ioMeasurementDto.MeasurementPosition.A,
                    B = ioMeasurementDto.MeasurementPosition.B
                };
            }
            return measurement;
        }

        /// <summary>
        /// Unlike the other helpers, an absent TemMagnification DTO does not produce null. The
        /// parameterless TemMagnification constructor is used instead, so Optics.TemMagnification
        /// is always set.
        /// </summary>
        private static TemMagnification GetTemMagnification(OpticsSettingsDto opticsSettings)
        {
            return opticsSettings.TemMagnification != null ? 
                new TemMagnification(opticsSettings.TemMagnification.NominalMagnification, opticsSettings.TemMagnification.HighMagnificationSubMode) : 
                new TemMagnification();
        }

        /// <summary>
        /// The gun stigmator is the only stigmator with optional coordinates, and both must be
        /// present. Example: X=0.1 and Y=-0.2 give PointD(0.1, -0.2), while X=0.1 with Y missing
        /// gives null.
        /// </summary>
        private static PointD? GetGunStigmator(OpticsSettingsDto opticsSettings)
        {
            return (opticsSettings.GunStigmatorX.HasValue && opticsSettings.GunStigmatorY.HasValue) ? new PointD(opticsSettings.GunStigmatorX.Value, opticsSettings.GunStigmatorY.Value) : new PointD?();
        }

        /// <summary>
        /// Public extension that can be used on its own. cameraSettings is read without a null
        /// check and must be present; advancedCameraSettings may be null and then gives an empty
        /// CameraSpecificInput. The readout origin and size form one Rectangle, and the binning
        /// pair is stored as a Point.
        /// </summary>
        public static Camera GetCamera(this CameraSettingsDto cameraSettings, AdvancedCameraSettingsDto advancedCameraSettings)
        {
            return new Camera
            {
                ReadoutArea = new System.Drawing.Rectangle(cameraSettings.ReadoutX, cameraSettings.ReadoutY, cameraSettings.ReadoutWidth, cameraSettings.ReadoutHeight),
                Binning = new System.Drawing.Point(cameraSettings.BinningX, cameraSettings.BinningY),
                ExposureTime = cameraSettings.ExposureTime,
                PreExposureTime = cameraSettings.PreExposureTime,
                PreExposurePauseTime = cameraSettings.PreExposurePauseTime,
                DarkGainCorrection = cameraSettings.DarkGainCorrection,
                Name = cameraSettings.Name,
                CameraLocation = cameraSettings.CameraLocation,
                Shutter = cameraSettings.Shutter,
                CameraSpecificInput = GetCameraSpecificInput(advancedCameraSettings)
            };
        }

        /// <summary>
        /// Maps the optics settings one field at a time. Paired X/Y fields become PointD values and
        /// the gun stigmator stays nullable. Energy filter and apertures are null when their DTOs
        /// are null. The DTO's DeFocus and StemDeFocus go into Defocus and StemDefocus, and mode
        /// enums are passed through without conversion.
        /// </summary>
        public static Optics GetOptics(this OpticsSettingsDto opticsSettings)
        {
            return new Optics
            {
                SpotIndex = opticsSettings.SpotIndex,
                Intensity = opticsSettings.Intensity,
                BeamDiameter = opticsSettings.BeamDiameter,
                Focus = opticsSettings.Focus,
                Defocus = opticsSettings.DeFocus,
                StemDefocus = opticsSettings.StemDeFocus,
                TemMagnification = GetTemMagnification(opticsSettings),
                StemFieldOfView = opticsSettings.StemFieldOfView,
                StemMagnification = opticsSettings.StemMagnification,
                BeamConvergence = opticsSettings.BeamConvergence,
                Cameralength = opticsSettings.CameraLength,
                DiffractionFocus = opticsSettings.DiffractionFocus,
                ObjectiveLensMode = opticsSettings.ObjectiveLensMode,
                ProbeMode = opticsSettings.ProbeMode,
                IlluminationMode = opticsSettings.IlluminationMode,
                IlluminationProbeSubMode = opticsSettings.IlluminationProbeSubMode,
                ProjectorMode = opticsSettings.ProjectorMode,
                ColumnOperatingMode = opticsSettings.ColumnOperatingMode,
                ColumnOperatingTemSubMode = opticsSettings.ColumnOperatingTemSubMode,
                BeamTilt = new PointD(opticsSettings.BeamTiltX, opticsSettings.BeamTiltY),
                BeamShift = new PointD(opticsSettings.BeamShiftX, opticsSettings.BeamShiftY),
                ImageShift = new PointD(opticsSettings.ImageShiftX, opticsSettings.ImageShiftY),
                DiffractionShift = new PointD(opticsSettings.DiffractionShiftX, opticsSettings.DiffractionShiftY),
                GunStigmator = GetGunStigmator(opticsSettings),
                CondenserStigmator = new PointD(opticsSettings.CondenserStigmatorX, opticsSettings.CondenserStigmatorY),
                ObjectiveStigmator = new PointD(opticsSettings.ObjectiveStigmatorX, opticsSettings.ObjectiveStigmatorY),
                DiffractionStigmator = new PointD(opticsSettings.DiffractionStigmatorX, opticsSettings.DiffractionStigmatorY),
                EFTEMOn = opticsSettings.EFTEMOn,
                XLModeOn = opticsSettings.XLModeOn,
                EnergyFilter = GetEnergyFilter(opticsSettings.EnergyFilter),
                Apertures = GetApertures(opticsSettings.Apertures),
            };
        }

        #endregion
        
        #region Dtos to Protobuf

        /// <summary>
        /// Protobuf counterpart of ToMicroscopeSettings: a null DTO gives null, and otherwise each
        /// section is converted by its own helper. Camera, optics, calibrations, scanning detector
        /// and scan settings must be present. Advanced camera settings may be null, and then null
        /// is assigned to that message field.
        /// </summary>
        public static MicroscopeSettingsMessage ToMicroscopeSettingsMessage(this MicroscopeSettingsDto microscopeSettings)
        {
            if (microscopeSettings != null)
                return new MicroscopeSettingsMessage
                {
                    DisplayName = microscopeSettings.DisplayName,
                    CameraSettings = GetCameraSettingsMessage(microscopeSettings.CameraSettings),
                    AdvancedCameraSettings = GetAdvancedCameraSettingsMessage(microscopeSettings.AdvancedCameraSettings),
                    OpticsSettings = GetOpticsSettingsMessage(microscopeSettings.OpticsSettings),
                    Calibrations = GetCalibrationsMessage(microscopeSettings.Calibrations),
                    ScanningDetector = GetScanningDetectorMessage(microscopeSettings.ScanningDetector),
                    ScanSettings = GetScanSettings(microscopeSettings.ScanSettings)
                };

            return null;
        }

        /// <summary>
        /// Copies readout, binning and timing fields directly. The three enum fields go through
        /// converters that have no Unknown fallback and throw for any value they do not list.
        /// </summary>
        public static CameraSettingsMessage GetCameraSettingsMessage(this CameraSettingsDto cameraSettings)
        {
            return new CameraSettingsMessage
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
                DarkGainCorrection = ToDarkGainCorrectionEnum(cameraSettings.DarkGainCorrection),
                Name = cameraSettings.Name,
                CameraLocation = ToCameraLocationEnum(cameraSettings.CameraLocation),
                Shutter = ToShutterEnum(cameraSettings.Shutter)
            };
        }

        /// <summary>
        /// Nullable scalars are assigned straight to the message fields, so an absent value stays
        /// absent. ReadoutMode is the one nullable enum and becomes ReadoutmodeUnknown when absent.
        /// Fractionation settings become a nested message, or null when absent.
        /// </summary>
        private static AdvancedCameraSettingsMessage GetAdvancedCameraSettingsMessage(AdvancedCameraSettingsDto advancedCameraSettings)
        {
            if (advancedCameraSettings == null)
            {
                return null;
            }

            return new AdvancedCameraSettingsMessage
            {
                CetaNoiseReductionEnabled = advancedCameraSettings.CetaNoiseReductionEnabled,
                CetaFramesSummed = advancedCameraSettings.CetaFramesSummed,
                ElectronCountingEnabled = advancedCameraSettings.ElectronCountingEnabled,
                AlignIntegratedImageEnabled = advancedCameraSettings.AlignIntegratedImageEnabled,
                SuperResolutionFactor = advancedCameraSettings.SuperResolutionFactor,
                FractionationSettings = ToFractionationSettingsMessage(advancedCameraSettings.FractionationSettings),
                ReadoutMode = ToReadoutModeEnum(advancedCameraSettings.ReadoutMode),
                RollingShutter = advancedCameraSettings.RollingShutter,
                ApplyDefinedShutter = advancedCameraSettings.ApplyDefinedShutter,
                FixedReadoutArea = advancedCameraSettings.FixedReadoutArea,
                EnableCompression = advancedCameraSettings.EnableCompression
            };
        }

        /// <summary>
        /// Copies fields one for one into the flat protobuf layout: X/Y pairs stay as separate
        /// fields, and GunStigmatorX/Y keep their nullability. Every mode enum is converted. The
        /// non-nullable modes (objective lens, projector, column operating mode and TEM sub-mode)
        /// throw on unlisted values, while the nullable ones map null to Unknown.
        /// </summary>
        public static OpticsSettingsMessage GetOpticsSettingsMessage(this OpticsSettingsDto opticsSettings)
        {
            return new OpticsSettingsMessage
            {
                SpotIndex = opticsSettings.SpotIndex,
                Intensity = opticsSettings.Intensity,
                BeamDiameter = opticsSettings.BeamDiameter,
                Focus = opticsSettings.Focus,
                DeFocus = opticsSettings.DeFocus,
                StemDeFocus = opticsSettings.StemDeFocus,
                TemMagnification = ToTemMagnificationItem(opticsSettings.TemMagnification),
                StemFieldOfView = opticsSettings.StemFieldOfView,
                StemMagnification = opticsSettings.StemMagnification,
                BeamConvergence = opticsSettings.BeamConvergence,
                CameraLength = opticsSettings.CameraLength,
                DiffractionFocus = opticsSettings.DiffractionFocus,
                ObjectiveLensMode = ToObjectiveLensModeEnum(opticsSettings.ObjectiveLensMode),
                ProbeMode = ToProbeModeEnum(opticsSettings.ProbeMode),
                IlluminationMode = ToIlluminationModeEnum(opticsSettings.IlluminationMode),
                IlluminationProbeSubMode = ToIlluminationProbeSubModeEnum(opticsSettings.IlluminationProbeSubMode),
                ProjectorMode = ToProjectorModeEnum(opticsSettings.ProjectorMode),
                ColumnOperatingMode = ToColumnOperatingModeEnum(opticsSettings.ColumnOperatingMode),
                ColumnOperatingTemSubMode = ToColumnOperatingTemSubModeEnum(opticsSettings.ColumnOperatingTemSubMode),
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
                EftemOn = opticsSettings.EFTEMOn,
                XlModeOn = opticsSettings.XLModeOn,
                EnergyFilter = ToEnergyFilterItem(opticsSettings.EnergyFilter),
                Apertures = ToAperturesItem(opticsSettings.Apertures),
            };
        }

        /// <summary>
        /// The scanning detector must be present. Only its type needs conversion, and
        /// ScanningDetectorType.Unknown maps to the Unknown message value instead of throwing.
        /// </summary>
        private static ScanningDetectorMessage GetScanningDetectorMessage(ScanningDetectorDto scanningDetector)
        {
            return new ScanningDetectorMessage
            {
                Name = scanningDetector.Name,
                Gain = scanningDetector.Gain,
                Offset = scanningDetector.Offset,
                DetectorType = ToScanningDetectorTypeEnum(scanningDetector.DetectorType)
            };
        }

        /// <summary>
        /// Keeps the reduced area as four independent nullable fields, whereas ApplyScanSettings
        /// collapses them into one Rectangle or null. A partly filled reduced area therefore
        /// survives here but not on the object-model side.
        /// </summary>
        private static ScanSettingsMessage GetScanSettings(ScanSettingsDto scanSettings)
        {
            return new ScanSettingsMessage
            {
                ScanAreaX = scanSettings.ScanAreaX,
                ScanAreaY = scanSettings.ScanAreaY,
                ScanAreaWidth = scanSettings.ScanAreaWidth,
                ScanAreaHeight = scanSettings.ScanAreaHeight,
                DwellTime = scanSettings.DwellTime,
                ScanRotation = scanSettings.ScanRotation,
                ResolutionWidth = scanSettings.ResolutionWidth,
                ResolutionHeight = scanSettings.ResolutionHeight,
                ReducedAreaX = scanSettings.ReducedAreaX,
                ReducedAreaY = scanSettings.ReducedAreaY,
                ReducedAreaWidth = scanSettings.ReducedAreaWidth,
                ReducedAreaHeight = scanSettings.ReducedAreaHeight
            };
        }

        
        /// <summary>
        /// Calibrations must be present; only the I0 measurement may be null, and then I0 is left
        /// null in the message.
        /// </summary>
        private static CalibrationsMessage GetCalibrationsMessage(CalibrationsDto calibrations)
        {
            return new CalibrationsMessage
            {
               ImageShiftWidth = calibrations.ImageShiftWidth,
               ImageShiftHeight = calibrations.ImageShiftHeight,
               I0 = ToI0MeasurementItem(calibrations.I0),
               CryoBoxImageBeamShiftX = calibrations.CryoBoxImageBeamShiftX,
               CryoBoxImageBeamShiftY = calibrations.CryoBoxImageBeamShiftY
            };
        }
        
        #endregion

        #region private helpers

        /// <summary>
        /// Null settings give null. Type, Enabled and NumberOfFractions are copied for every
        /// fractionation type, whether or not that type uses them, and dose fractions are appended
        /// one item at a time.
        /// </summary>
        private static FractionationSettingsMessage ToFractionationSettingsMessage(FractionationSettingsDto fractionationSettings)
        {
            if (fractionationSettings == null)
            {
                return null;
            }

            var fractionationSettingsMessage = new FractionationSettingsMessage
            {
                Type = ToFractionationTypeEnum(fractionationSettings.Type),
                Enabled = fractionationSettings.Enabled,
                NumberOfFractions = fractionationSettings.NumberOfFractions
            };
            
            // A null or empty list leaves DoseFractions empty in the message. Each present entry
            // becomes one DoseFractionItem with the same start and end frame, in order. Example:
            // fractions (1,10) and (11,40) give two items carrying those frames.
            if (fractionationSettings.DoseFractions != null && fractionationSettings.DoseFractions.Any())
            {
                foreach (var doseFractionSetting in fractionationSettings.DoseFractions)
                {
                    // The message's DoseFractions collection is filled through Add rather than
                    // replaced.
                    fractionationSettingsMessage.DoseFractions.Add(
                        new DoseFractionItem
                        {
                            StartFrameNumber = doseFractionSetting.StartFrameNumber,
                            EndFrameNumber = doseFractionSetting.EndFrameNumber
                        });
                }
            }
            
            return fractionationSettingsMessage;
        }
        
        /// <summary>
        /// Unlike GetTemMagnification on the object-model side, an absent magnification stays null
        /// here. The sub-mode enum is converted, and a null sub-mode becomes Unknown.
        /// </summary>
        private static TemMagnificationItem ToTemMagnificationItem(TemMagnificationDto temMagnification)
        {
            if (temMagnification == null)
            {
                return null;
            }

            return new TemMagnificationItem
            {
                NominalMagnification = temMagnification.NominalMagnification,
                HighMagnificationSubMode = ToHighMagnificationSubModeEnum(temMagnification.HighMagnificationSubMode),
            };
        }
        
        /// <summary>
        /// Copies the same field set as GetEnergyFilter, but the entrance aperture type is
        /// converted here, and a null type becomes EntranceaperturetypeUnknown.
        /// </summary>
        private static EnergyFilterItem ToEnergyFilterItem(EnergyFilterDto energyFilter)
        {
            if (energyFilter == null)
            {
                return null;
            }

            return new EnergyFilterItem
            {
                AccelerationVoltageOffset = energyFilter.AccelerationVoltageOffset,
                DriftTubeVoltage = energyFilter.DriftTubeVoltage,
                EnergySelectionSlitInserted = energyFilter.EnergySelectionSlitInserted,
                EnergySelectionSlitWidth = energyFilter.EnergySelectionSlitWidth,
                EnergyShift = energyFilter.EnergyShift,
                EntranceApertureDiameter = energyFilter.EntranceApertureDiameter,
                EntranceApertureType = ToEntranceApertureTypeEnum(energyFilter.EntranceApertureType),
            };
        }
        
        /// <summary>
        /// Diameters stay nullable in the message, so an absent aperture remains absent instead of
        /// being turned into an aperture object.
        /// </summary>
        private static AperturesItem ToAperturesItem(AperturesDto apertures)
        {
            if (apertures == null)
            {
                return null;
            }

            return new AperturesItem
            {
                C2ApertureDiameter = apertures.C2ApertureDiameter,
                C3ApertureDiameter = apertures.C3ApertureDiameter,
                SaApertureDiameter = apertures.SaApertureDiameter,
            };
        }

        /// <summary>
        /// The measurement time goes through ToUniversalTime before Timestamp.FromDateTime, which
        /// accepts only DateTime values of UTC kind. ToUniversalTime treats a value of Unspecified
        /// kind as local time and shifts it by the local offset; a value already of UTC kind is
        /// unchanged.
        /// </summary>
        private static I0MeasurementItem ToI0MeasurementItem(I0MeasurementDto i0Measurement)
        {
            if (i0Measurement == null)
            {
                return null;
            }

            return new I0MeasurementItem
            {
                Value = i0Measurement.Value,
                MeasurementPosition = ToStagePositionItem(i0Measurement.MeasurementPosition),
                MeasurementDiameter = i0Measurement.MeasurementDiameter,
                MeasurementTimeUtc = Timestamp.FromDateTime(i0Measurement.MeasurementTimeUtc.ToUniversalTime())
            };
        }
        
        /// <summary>
        /// Public so stage positions can be converted on their own. Null gives null; otherwise the
        /// five axes X, Y, Z, A and B are copied unchanged.
        /// </summary>
        public static StagePositionItem ToStagePositionItem(this StagePositionDto stagePosition)
        {
            if (stagePosition == null)
            {
                return null;
            }

            return new StagePositionItem
            {
                X = stagePosition.X,
                Y = stagePosition.Y,
                Z = stagePosition.Z,
                A = stagePosition.A,
                B = stagePosition.B
            };
        }

        /// <summary>
        /// The enum converters below share one pattern. Each listed domain value maps to its
        /// protobuf counterpart, and a nullable parameter maps null to the Unknown member. Any
        /// other member or out-of-range cast throws ArgumentOutOfRangeException carrying the
        /// offending value.
        /// </summary>
        private static EntranceApertureTypeEnum ToEntranceApertureTypeEnum(EntranceApertureType? entranceApertureType)
        {
            return entranceApertureType switch
            {
                null => EntranceApertureTypeEnum.EntranceaperturetypeUnknown,
                EntranceApertureType.Circular => EntranceApertureTypeEnum.EntranceaperturetypeCircular,
                EntranceApertureType.Mask => EntranceApertureTypeEnum.EntranceaperturetypeMask,
                _ => throw new ArgumentOutOfRangeException(nameof(entranceApertureType), entranceApertureType, null)
            };
        }

        /// <summary>
        /// Three sub-modes are known. A null sub-mode, which the DTO allows, becomes
        /// HighmagnificationsubmodeUnknown rather than failing.
        /// </summary>
        private static HighMagnificationSubModeEnum ToHighMagnificationSubModeEnum(HighMagnificationSubMode? highMagnificationSubMode)
        {
            return highMagnificationSubMode switch
            {
                null => HighMagnificationSubModeEnum.HighmagnificationsubmodeUnknown,
                HighMagnificationSubMode.Mi => HighMagnificationSubModeEnum.HighmagnificationsubmodeMi,
                HighMagnificationSubMode.Sa => HighMagnificationSubModeEnum.HighmagnificationsubmodeSa,
                HighMagnificationSubMode.Mh => HighMagnificationSubModeEnum.HighmagnificationsubmodeMh,
                _ => throw new ArgumentOutOfRangeException(nameof(highMagnificationSubMode), highMagnificationSubMode, null)
            };
        }

        /// <summary>
        /// The input is non-nullable, so there is no Unknown case: None maps to
        /// DarkgaincorrectionNone, and anything outside the three listed values throws.
        /// </summary>
        private static DarkGainCorrectionEnum ToDarkGainCorrectionEnum(DarkGainCorrection darkGainCorrection)
        {
            return darkGainCorrection switch
            {
                DarkGainCorrection.None => DarkGainCorrectionEnum.DarkgaincorrectionNone,
                DarkGainCorrection.Dark => DarkGainCorrectionEnum.DarkgaincorrectionDark,
                DarkGainCorrection.Darkgain => DarkGainCorrectionEnum.DarkgaincorrectionDarkgain,
                _ => throw new ArgumentOutOfRangeException(nameof(darkGainCorrection), darkGainCorrection, null)
            };
        }

        /// <summary>
        /// Five camera locations are accepted. There is no Unknown fallback, so any other value
        /// stops the whole camera message conversion.
        /// </summary>
        private static CameraLocationEnum ToCameraLocationEnum(CameraLocation cameraLocation)
        {
            return cameraLocation switch
            {
                CameraLocation.WideangleCamera => CameraLocationEnum.CameralocationWideangle,
                CameraLocation.AbovemainscreenCamera => CameraLocationEnum.CameralocationAbovemainscreen,
                CameraLocation.BottommountedCamera => CameraLocationEnum.CameralocationBottommounted,
                CameraLocation.EnergyfilterextraportCamera => CameraLocationEnum.CameralocationEnergyfilterextraport,
                CameraLocation.EnergyfilterCamera => CameraLocationEnum.CameralocationEnergyfilter,
                _ => throw new ArgumentOutOfRangeException(nameof(cameraLocation), cameraLocation, null)
            };
        }

        /// <summary>
        /// Four shutter positions are accepted; any other value throws.
        /// </summary>
        private static ShutterEnum ToShutterEnum(Shutter shutter)
        {
            return shutter switch
            {
                Shutter.Prespecimen => ShutterEnum.ShutterPrespecimen,
                Shutter.Postspecimen => ShutterEnum.ShutterPostspecimen,
                Shutter.Camera => ShutterEnum.ShutterCamera,
                Shutter.Filter => ShutterEnum.ShutterFilter,
                _ => throw new ArgumentOutOfRangeException(nameof(shutter), shutter, null)
            };
        }

        /// <summary>
        /// A null readout mode, which GetAdvancedCameraSettingsMessage passes straight from the
        /// DTO, becomes ReadoutmodeUnknown.
        /// </summary>
        private static ReadoutModeEnum ToReadoutModeEnum(ReadoutMode? readoutMode)
        {
            return readoutMode switch
            {
                null => ReadoutModeEnum.ReadoutmodeUnknown,
                ReadoutMode.Highquality => ReadoutModeEnum.ReadoutmodeHighquality,
                ReadoutMode.Highspeed => ReadoutModeEnum.ReadoutmodeHighspeed,
                _ => throw new ArgumentOutOfRangeException(nameof(readoutMode), readoutMode, null)
            };
        }

        /// <summary>
        /// Three lens modes are listed; the input is non-nullable, so every value must be one of
        /// them.
        /// </summary>
        private static ObjectiveLensModeEnum ToObjectiveLensModeEnum(ObjectiveLensMode objectiveLensMode)
        {
            return objectiveLensMode switch
            {
                ObjectiveLensMode.Lm => ObjectiveLensModeEnum.ObjectivelensmodeLm,
                ObjectiveLensMode.Hm => ObjectiveLensModeEnum.ObjectivelensmodeHm,
                ObjectiveLensMode.Lorentz => ObjectiveLensModeEnum.ObjectivelensmodeLorentz,
                _ => throw new ArgumentOutOfRangeException(nameof(objectiveLensMode), objectiveLensMode, null)
            };
        }

        /// <summary>
        /// Probe mode is optional; null becomes ProbemodeUnknown, and only nanoprobe and microprobe
        /// are accepted otherwise.
        /// </summary>
        private static ProbeModeEnum ToProbeModeEnum(ProbeMode? probeMode)
        {
            return probeMode switch
            {
                null => ProbeModeEnum.ProbemodeUnknown,
                ProbeMode.Nanoprobe => ProbeModeEnum.ProbemodeNanoprobe,
                ProbeMode.Microprobe => ProbeModeEnum.ProbemodeMicroprobe,
                _ => throw new ArgumentOutOfRangeException(nameof(probeMode), probeMode, null)
            };
        }

        /// <summary>
        /// IlluminationMode resolves to Rendario.SharedObjects.IlluminationMode through the using
        /// alias at the top of the file. Four modes are listed, and null becomes
        /// IlluminationmodeUnknown.
        /// </summary>
        private static IlluminationModeEnum ToIlluminationModeEnum(IlluminationMode? illuminationMode)
        {
            return illuminationMode switch
            {
                null => IlluminationModeEnum.IlluminationmodeUnknown,
                IlluminationMode.Parallel => IlluminationModeEnum.IlluminationmodeParallel,
                IlluminationMode.Probe => IlluminationModeEnum.IlluminationmodeProbe,
                IlluminationMode.C2Off => IlluminationModeEnum.IlluminationmodeC2Off,
                IlluminationMode.C3Off => IlluminationModeEnum.IlluminationmodeC3Off,
                _ => throw new ArgumentOutOfRangeException(nameof(illuminationMode), illuminationMode, null)
            };
        }

        /// <summary>
        /// Two sub-modes are accepted, and null becomes IlluminationprobesubmodeUnknown.
        /// </summary>
        private static IlluminationProbeSubModeEnum ToIlluminationProbeSubModeEnum(IlluminationProbeSubMode? illuminationProbeSubMode)
        {
            return illuminationProbeSubMode switch
            {
                null => IlluminationProbeSubModeEnum.IlluminationprobesubmodeUnknown,
                IlluminationProbeSubMode.Smallangle => IlluminationProbeSubModeEnum.IlluminationprobesubmodeSmallangle,
                IlluminationProbeSubMode.Largeangle => IlluminationProbeSubModeEnum.IlluminationprobesubmodeLargeangle,
                _ => throw new ArgumentOutOfRangeException(nameof(illuminationProbeSubMode), illuminationProbeSubMode, null)
            };
        }

        /// <summary>
        /// Only diffraction and imaging are accepted; any other value throws.
        /// </summary>
        private static ProjectorModeEnum ToProjectorModeEnum(ProjectorMode projectorMode)
        {
            return projectorMode switch
            {
                ProjectorMode.Diffraction => ProjectorModeEnum.ProjectormodeDiffraction,
                ProjectorMode.Imaging => ProjectorModeEnum.ProjectormodeImaging,
                _ => throw new ArgumentOutOfRangeException(nameof(projectorMode), projectorMode, null)
            };
        }

        /// <summary>
        /// TEM or STEM only; the input is non-nullable, so there is no Unknown mapping.
        /// </summary>
        private static ColumnOperatingModeEnum ToColumnOperatingModeEnum(ColumnOperatingMode columnOperatingMode)
        {
            return columnOperatingMode switch
            {
                ColumnOperatingMode.Tem => ColumnOperatingModeEnum.ColumnoperatingmodeTem,
                ColumnOperatingMode.Stem => ColumnOperatingModeEnum.ColumnoperatingmodeStem,
                _ => throw new ArgumentOutOfRangeException(nameof(columnOperatingMode), columnOperatingMode, null)
            };
        }

        /// <summary>
        /// Four TEM sub-modes are accepted; any other value throws.
        /// </summary>
        private static ColumnOperatingTemSubModeEnum ToColumnOperatingTemSubModeEnum(ColumnOperatingTemSubMode columnOperatingTemSubMode)
        {
            return columnOperatingTemSubMode switch
            {
                ColumnOperatingTemSubMode.Brightfield => ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeBrightfield,
                ColumnOperatingTemSubMode.Darkfield => ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeDarkfield,
                ColumnOperatingTemSubMode.Acdarkfield => ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeAcdarkfield,
                ColumnOperatingTemSubMode.Holography => ColumnOperatingTemSubModeEnum.ColumnoperatingtemsubmodeHolography,
                _ => throw new ArgumentOutOfRangeException(nameof(columnOperatingTemSubMode), columnOperatingTemSubMode, null)
            };
        }

        /// <summary>
        /// Unlike the other non-nullable converters, this maps None to FractionationtypeUnknown
        /// instead of throwing. Its only caller is ToFractionationSettingsMessage, which calls it
        /// only for a non-null settings object.
        /// </summary>
        private static FractionationTypeEnum ToFractionationTypeEnum(FractionationType fractionationType)
        {
            return fractionationType switch
            {
                FractionationType.None => FractionationTypeEnum.FractionationtypeUnknown,
                FractionationType.Equidistantfractionation => FractionationTypeEnum.FractionationtypeEquidistantfractionation,
                FractionationType.Varidistantfractionation => FractionationTypeEnum.FractionationtypeVaridistantfractionation,
                FractionationType.Allframesfractionation => FractionationTypeEnum.FractionationtypeAllframesfractionation,
                _ => throw new ArgumentOutOfRangeException(nameof(fractionationType), fractionationType, null)
            };
        }

        /// <summary>
        /// The domain enum has its own Unknown member, which maps to ScanningdetectortypeUnknown.
        /// Six values are listed in all, and any other value throws.
        /// </summary>
        private static ScanningDetectorTypeEnum ToScanningDetectorTypeEnum(ScanningDetectorType scanningDetectorType)
        {
            return scanningDetectorType switch
            {
                ScanningDetectorType.Unknown => ScanningDetectorTypeEnum.ScanningdetectortypeUnknown,
                ScanningDetectorType.Secondaryelectrons => ScanningDetectorTypeEnum.ScanningdetectortypeSecondaryelectrons,
                ScanningDetectorType.Haadf => ScanningDetectorTypeEnum.ScanningdetectortypeHaadf,
                ScanningDetectorType.Backscatter => ScanningDetectorTypeEnum.ScanningdetectortypeBackscatter,
                ScanningDetectorType.Brightfield => ScanningDetectorTypeEnum.ScanningdetectortypeBrightfield,
                ScanningDetectorType.Darkfield => ScanningDetectorTypeEnum.ScanningdetectortypeDarkfield,
                _ => throw new ArgumentOutOfRangeException(nameof(scanningDetectorType), scanningDetectorType, null)
            };
        }
        
        #endregion
    }
}
