/*
 * Converts a microscope settings object graph into a tree of DTOs. ToMicroscopeSettingsDto is the
 * entry point and hands each section (camera, advanced camera inputs, optics, calibrations,
 * scanning detector, scan settings) to its own helper, some of which are public extensions usable
 * alone. Every method is static and builds fresh DTOs, so there is no shared state and no call
 * order to keep. Some sections are null-checked and come out as null DTOs, while others are read
 * directly and must be present. Advanced camera values are not typed properties but entries looked
 * up by key in the camera's CameraSpecificInput dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.VallaRex.Interfaces;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
    public static class MicroscopeSettingsExtensions
    {
        /// <summary>
        /// A null settings object gives a null DTO. Otherwise Acquisition, its Camera,
        /// ScanningDetector and ScanSettings, and Optics are all dereferenced here or in the
        /// helpers, so they must be non-null. The same Camera feeds two helpers: one for its typed
        /// fields and one for its dictionary of camera-specific inputs.
        /// </summary>
        public static MicroscopeSettingsDto ToMicroscopeSettingsDto(this MicroscopeSettings microscopeSettings)
        {
            if (microscopeSettings != null)
            {
                return new MicroscopeSettingsDto
                {
                    DisplayName = microscopeSettings.DisplayName,
                    CameraSettings = GetCameraSettingsDto(microscopeSettings.Acquisition.Camera),
                    AdvancedCameraSettings = GetAdvancedCameraSettingsDto(microscopeSettings.Acquisition.Camera),
                    OpticsSettings = GetOpticsSettingsDto(microscopeSettings.Optics),
                    Calibrations = GetCalibrationsDto(microscopeSettings.DirectCalibrations),
                    ScanningDetector = GetScanningDetectorDto(microscopeSettings.Acquisition.ScanningDetector),
                    ScanSettings = GetScanSettingsDto(microscopeSettings.Acquisition.ScanSettings)
                };
            }

            return null;
        }

        /// <summary>
        /// Flattens the readout rectangle and the binning pair into separate scalar fields on the
        /// DTO. Unlike the entry point, it has no null guard for the camera.
        /// </summary>
        public static CameraSettingsDto GetCameraSettingsDto(this Camera camera)
        {
            return new CameraSettingsDto
            {
                ReadoutX = camera.ReadoutArea.X,
                ReadoutY = camera.ReadoutArea.Y,
                ReadoutWidth = camera.ReadoutArea.Width,
                ReadoutHeight = camera.ReadoutArea.Height,
                BinningX = camera.Binning.X,
                BinningY = camera.Binning.Y,
                ExposureTime = camera.ExposureTime,
                PreExposureTime = camera.PreExposureTime,
                PreExposurePauseTime = camera.PreExposurePauseTime,
                DarkGainCorrection = camera.DarkGainCorrection,
                Name = camera.Name,
                CameraLocation = camera.CameraLocation,
                Shutter = camera.Shutter
            };
        }

        /// <summary>
        /// A one-to-one field copy. A null detector is not handled here.
        /// </summary>
        private static ScanningDetectorDto GetScanningDetectorDto(ScanningDetector acquisitionScanningDetector)
        {
            return new ScanningDetectorDto
            {
                Name = acquisitionScanningDetector.Name,
                DetectorType = acquisitionScanningDetector.DetectorType,
                Gain = acquisitionScanningDetector.Gain,
                Offset = acquisitionScanningDetector.Offset
            };
        }

        /// <summary>
        /// ScanArea and Resolution are read directly. ReducedArea is optional: when it is absent,
        /// the ?. operator leaves all four ReducedArea fields null instead of failing.
        /// </summary>
        private static ScanSettingsDto GetScanSettingsDto(ScanSettings acquisitionScanSettings)
        {
            return new ScanSettingsDto
            {
                ScanAreaX = acquisitionScanSettings.ScanArea.X,
                ScanAreaY = acquisitionScanSettings.ScanArea.Y,
                ScanAreaWidth = acquisitionScanSettings.ScanArea.Width,
                ScanAreaHeight = acquisitionScanSettings.ScanArea.Height,
                DwellTime = acquisitionScanSettings.DwellTime,
                ReducedAreaX = acquisitionScanSettings.ReducedArea?.X,
                ReducedAreaY = acquisitionScanSettings.ReducedArea?.Y,
                ReducedAreaWidth = acquisitionScanSettings.ReducedArea?.Width,
                ReducedAreaHeight = acquisitionScanSettings.ReducedArea?.Height,
                ResolutionWidth = acquisitionScanSettings.Resolution.Width,
                ResolutionHeight = acquisitionScanSettings.Resolution.Height,
                ScanRotation = acquisitionScanSettings.ScanRotation
            };
        }

        private static AdvancedCameraSettingsDto GetAdvancedCameraSettingsDto(Camera camera)
        {
            // Without camera-specific inputs, the whole advanced section is null rather than an
            // object whose fields are all null.
            if (camera.CameraSpecificInput.IsNullOrEmpty())
            {
                return null;
            }

            // Each dictionary key matches the DTO property it fills. A key that is missing yields
            // null, because every requested type is nullable or a reference type. Fractionation
            // settings come from the same dictionary through a separate helper.
            return new AdvancedCameraSettingsDto
            {
                CetaNoiseReductionEnabled = GetCameraSpecificInput<bool?>(camera, "CetaNoiseReductionEnabled"),
                CetaFramesSummed = GetCameraSpecificInput<int?>(camera, "CetaFramesSummed"),
                ElectronCountingEnabled = GetCameraSpecificInput<bool?>(camera, "ElectronCountingEnabled"),
                AlignIntegratedImageEnabled =
                    GetCameraSpecificInput<bool?>(camera, "AlignIntegratedImageEnabled"),
                SuperResolutionFactor = GetCameraSpecificInput<int?>(camera, "SuperResolutionFactor"),
                ReadoutMode = GetCameraSpecificInput<ReadoutMode?>(camera, "ReadoutMode"),
                RollingShutter = GetCameraSpecificInput<bool?>(camera, "RollingShutter"),
                ApplyDefinedShutter = GetCameraSpecificInput<bool?>(camera, "ApplyDefinedShutter"),
                FixedReadoutArea = GetCameraSpecificInput<string>(camera, "FixedReadoutArea"),
                EnableCompression = GetCameraSpecificInput<bool?>(camera, "EnableCompression"),
                FractionationSettings = GetFractionationSettingsDto(camera.CameraSpecificInput)
            };
        }

        /// <summary>
        /// Most nested vectors (beam tilt, shifts, stigmators) are read directly and must exist.
        /// GunStigmator is the exception: it is read with ?., so both of its fields become null
        /// when it is absent. EnergyFilter and Apertures go through helpers that accept null.
        /// </summary>
        public static OpticsSettingsDto GetOpticsSettingsDto(this Optics optics)
        {
            return new OpticsSettingsDto
            {
                SpotIndex = optics.SpotIndex,
                Intensity = optics.Intensity,
                BeamTiltX = optics.BeamTilt.X,
                BeamTiltY = optics.BeamTilt.Y,
                BeamShiftX = optics.BeamShift.X,
                BeamShiftY = optics.BeamShift.Y,
                ImageShiftX = optics.ImageShift.X,
                ImageShiftY = optics.ImageShift.Y,
                BeamDiameter = optics.BeamDiameter,
                Focus = optics.Focus,
                DeFocus = optics.Defocus,
                StemDeFocus = optics.StemDefocus,
                TemMagnification = GetTemMagnificationDto(optics),
                StemFieldOfView = optics.StemFieldOfView,
                StemMagnification = optics.StemMagnification,
                BeamConvergence = optics.BeamConvergence,
                CameraLength = optics.Cameralength,
                DiffractionShiftX = optics.DiffractionShift.X,
                DiffractionShiftY = optics.DiffractionShift.Y,
                DiffractionFocus = optics.DiffractionFocus,
                GunStigmatorX = optics.GunStigmator?.X,
                GunStigmatorY = optics.GunStigmator?.Y,
                CondenserStigmatorX = optics.CondenserStigmator.X,
                CondenserStigmatorY = optics.CondenserStigmator.Y,
                ObjectiveStigmatorX = optics.ObjectiveStigmator.X,
                ObjectiveStigmatorY = optics.ObjectiveStigmator.Y,
                DiffractionStigmatorX = optics.DiffractionStigmator.X,
                DiffractionStigmatorY = optics.DiffractionStigmator.Y,
                EFTEMOn = optics.EFTEMOn,
                XLModeOn = optics.XLModeOn,
                EnergyFilter = GetEnergyFilterDto(optics.EnergyFilter),
                ObjectiveLensMode = optics.ObjectiveLensMode,
                ProbeMode = optics.ProbeMode,
                IlluminationMode = optics.IlluminationMode,
                IlluminationProbeSubMode = optics.IlluminationProbeSubMode,
                ProjectorMode = optics.ProjectorMode,
                Apertures = GetAperturesDto(optics.Apertures),
                ColumnOperatingMode = optics.ColumnOperatingMode,
                ColumnOperatingTemSubMode = optics.ColumnOperatingTemSubMode
            };
        }

        /// <summary>
        /// Calibrations are optional as a whole, so a null input gives a null DTO. Inside,
        /// ImageShift and CryoBoxImageBeamShift are read directly, while I0 goes through a helper
        /// that accepts null.
        /// </summary>
        private static CalibrationsDto GetCalibrationsDto(DirectCalibrations directCalibrations)
        {
            if (directCalibrations == null)
            {
                return null;
            }

            return new CalibrationsDto
            {
                ImageShiftWidth = directCalibrations.ImageShift.Width,
                ImageShiftHeight = directCalibrations.ImageShift.Height,
                I0 = GetIOMeasurementDto(directCalibrations.I0),
                CryoBoxImageBeamShiftX = directCalibrations.CryoBoxImageBeamShift.X,
                CryoBoxImageBeamShiftY = directCalibrations.CryoBoxImageBeamShift.Y
            };
        }

        /// <summary>
        /// Takes the whole Optics and reads TemMagnification from it, so TemMagnification must be
        /// non-null.
        /// </summary>
        private static TemMagnificationDto GetTemMagnificationDto(Optics optics)
        {
            return new TemMagnificationDto
            {
                NominalMagnification = optics.TemMagnification.NominalMagnification,
                HighMagnificationSubMode = optics.TemMagnification.HighMagnificationSubMode
            };
        }

        /// <summary>
        /// A missing energy filter gives a null DTO. Otherwise the seven fields are copied
        /// unchanged.
        /// </summary>
        private static EnergyFilterDto GetEnergyFilterDto(EnergyFilter energyFilter)
        {
            if (energyFilter == null)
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
                EntranceApertureType = energyFilter.EntranceApertureType,
            };
        }

        /// <summary>
        /// Each aperture is independently optional. For example, with only a C2 aperture fitted,
        /// C2ApertureDiameter holds its diameter and the C3 and SA diameters stay null.
        /// </summary>
        private static AperturesDto GetAperturesDto(Apertures apertures)
        {
            if (apertures == null)
            {
                return null;
            }

            return new AperturesDto
            {
                C2ApertureDiameter = apertures.C2Aperture?.Diameter,
                C3ApertureDiameter = apertures.C3Aperture?.Diameter,
                SaApertureDiameter = apertures.SaAperture?.Diameter
            };
        }

        private static FractionationSettingsDto GetFractionationSettingsDto(
            Dictionary<string, object> cameraSpecificInput)
        {
            // No fractionation settings in the dictionary means no fractionation DTO at all, so
            // later code never sees a half-filled object.
            var fractionationSettings = cameraSpecificInput.GetFractionationSettings<IFractionationType>();
            if (fractionationSettings == null)
            {
                return null;
            }

            var fractionationSettingsDto = new FractionationSettingsDto
            {
                Enabled = fractionationSettings.Enabled,
                NumberOfFractions = fractionationSettings.NumberOfFractions
            };

            // The concrete kind is chosen by which interface the settings object implements. Cases
            // are tested top to bottom, so an object implementing several of these interfaces
            // takes the first match. Only the varidistant kind carries per-fraction frame ranges.
            switch (fractionationSettings)
            {
                case IEerFractionation _:
                    fractionationSettingsDto.Type = FractionationType.Eer;
                    break;
                case IEquidistantFractionation _:
                    fractionationSettingsDto.Type = FractionationType.Equidistant;
                    break;
                case IVaridistantFractionation varidistantFractionation:
                    fractionationSettingsDto.Type = FractionationType.Varidistant;
                    fractionationSettingsDto.DoseFractions = GetDoseFractions(varidistantFractionation.DoseFractions);
                    break;
                // Any other implementation throws here, and nothing in this class catches it, so
                // the whole ToMicroscopeSettingsDto call fails.
                default:
                    throw new ArgumentOutOfRangeException("fractionationType");
            }

            return fractionationSettingsDto;
        }

        private static List<DoseFractionDto> GetDoseFractions(
            IEnumerable<IDoseFractionDefinition> doseFractions)
        {
            // Projects each dose fraction to its start and end frame numbers and keeps the source
            // order. ToList materializes the sequence so the DTO does not hold a deferred query.
            return doseFractions.Select(item => new DoseFractionDto
                {
                    StartFrameNumber = item.StartFrameNumber,
                    EndFrameNumber = item.EndFrameNumber
                })
                .ToList();
        }

        /// <summary>
        /// Looks up one camera-specific value by key. An absent key returns default(T), which is
        /// null for the nullable and reference types used by the callers.
        /// </summary>
        private static T GetCameraSpecificInput<T>(Camera camera, string key)
        {
            if (!camera.CameraSpecificInput.ContainsKey(key))
            {
                return default;
            }

            var value = camera.CameraSpecificInput[key];

            // Handle known integer conversions since these values may be provided as longs causing conversion errors
            if ((key == "CetaFramesSummed" || key == "SuperResolutionFactor") && value is long)
            {
                // Only these two keys get this handling. A long such as 4L becomes a boxed int 4,
                // which the cast then unboxes to int? as 4. A long outside the int range makes
                // Convert.ChangeType throw an OverflowException.
                return (T)Convert.ChangeType(value, typeof(int));
            }

            // A plain unboxing cast: the stored object must be exactly T's underlying type, or
            // null, or the cast throws an InvalidCastException. For example, an int stored under a
            // bool? key would fail here.
            return (T)value;
        }

        /// <summary>
        /// A missing I0 measurement gives null. The measurement time is converted with
        /// ToUniversalTime before it is stored, so the DTO field always holds UTC.
        /// </summary>
        private static I0MeasurementDto GetIOMeasurementDto(I0Measurement i0)
        {
            if (i0 == null)
            {
                return null;
            }

            var i0Dto = new I0MeasurementDto
            {
                Value = i0.Value,
                MeasurementDiameter = i0.MeasurementDiameter,
                MeasurementTimeUtc = i0.MeasurementTime.ToUniversalTime()
            };

            // MeasurementPosition is a nullable value, so the position DTO is only created when a
            // position exists. Otherwise the DTO's MeasurementPosition keeps its default.
            if (i0.MeasurementPosition.HasValue)
            {
                i0Dto.MeasurementPosition = new StagePositionDto
                {
                    X = i0.MeasurementPosition.Value.X,
                    Y = i0.MeasurementPosition.Value.Y,
                    Z = i0.MeasurementPosition.Value.Z,
                    A = i0.MeasurementPosition.Value.A,
                    B = i0.MeasurementPosition.Value.B
                };
            }

            return i0Dto;
        }
    }
}
