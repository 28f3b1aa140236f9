/*
 * Adapts an IOM4 acquisition camera detector to the members that the detector base class expects.
 * The constructor asks the detector object for its device interfaces and throws if a required one
 * is missing, while optional ones are left null. It then subscribes to operational and insertion
 * events, and each subscription is undone through DisposeStack. Most descriptive properties are
 * computed once through CacheProperty. Capability queries open a temporary acquisition mode and
 * dispose it once the value has been read. State, insertion state and shutter mode are read from
 * the device on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Extensions;
using JalsaFen.VallaRex.IOM4.Extensions;
using JalsaFen.VallaRex.IOM4.Interfaces;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using Rectangle = System.Drawing.Rectangle;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class IomCapCameraDetector : IomCameraDetectorBase<IAcquisitionFactory>
    {
        /// <summary>
        /// Required: the constructor throws when the detector does not expose this interface, and
        /// the same holds for the next three properties.
        /// </summary>
        protected IDeviceIdentification IOMDeviceIdentification { get; }

        protected IDeviceInformation IOMDeviceInformation { get; }

        protected ICameraInformation IOMCameraInformation { get; }

        protected IOperationalStatus IOMOperationalStatus { get; }

        /// <summary>
        /// Optional and null when the detector does not expose it; Insertable reports exactly this.
        /// </summary>
        protected IInsertableDevice IOMInsertableDevice { get; }

        /// <summary>
        /// Optional; AvailableShutteringModes returns an empty array when this is null.
        /// </summary>
        protected IBlankerShutterControl IOMBlankerShutterControl { get; }

        /// <summary>
        /// Optional; SupportsProtectionStatus is true only when this is non-null.
        /// </summary>
        protected Iom4AcquisitionRCW.IProtectionStatus IOMProtectionStatus { get; }

        /// <summary>
        /// Optional; when null, IgnoreUnavailableStorageSystem reads false and assignments are
        /// ignored.
        /// </summary>
        protected IStorageSystemService IOMStorageSystemService { get; }

        protected override bool SupportsCapabilities => true;

        /// <summary>
        /// The raw location value is cast to DetectorLocation before mapping, and the result is
        /// cached, so it is read once.
        /// </summary>
        protected override Detector Id =>
            CacheProperty(() => ((DetectorLocation) IOMDeviceInformation.Location).ToOmpDetector());

        protected override string Name => CacheProperty(() => IOMDeviceIdentification.Name);

        protected override string CommercialName => CacheProperty(() => IOMDeviceInformation.CommercialName);

        protected override CameraLocation Location =>
            CacheProperty(() => ((DetectorLocation) IOMDeviceInformation.Location).ToOmpCameraLocation());

        /// <summary>
        /// Only the single and continuous CAP modes have counterparts here; for example, CAP modes
        /// [SingleAcquisition, DoseFractionRecording] give [SingleExposure].
        /// </summary>
        protected override CameraAcquisitionMode[] SupportedAcquisitionModes =>
            CacheProperty(() =>
            {
                var acquisitionModes = new List<CameraAcquisitionMode>();

                if (CapAcquisitionModes.Contains(CapAcquisitionMode.SingleAcquisition))
                {
                    acquisitionModes.Add(CameraAcquisitionMode.SingleExposure);
                }

                if (CapAcquisitionModes.Contains(CapAcquisitionMode.ContinuousAcquisition))
                {
                    acquisitionModes.Add(CameraAcquisitionMode.Continuous);
                }

                return acquisitionModes.ToArray();
            });

        protected override CapAcquisitionMode[] CapAcquisitionModes =>
            CacheProperty(() => IOMCameraDetector.GetCapAcquisitionModes().ToArray());

        protected override Rectangle MaximumReadOutArea =>
            CacheProperty(() => IOMCameraInformation.SensorSize.ToRectangle());

        protected override IVector PixelSize =>
            CacheProperty(() => IOMCameraInformation.PhysicalPixelSize.ToVector());

        /// <summary>
        /// On a server at or above the minimal version that also has protection status, the answer
        /// comes from the protection mechanisms. Otherwise it is true only when the detector
        /// implements ICameraDetector2 and reports IsDoseSensitive. The answer is cached, so the
        /// first evaluation stands.
        /// </summary>
        protected override bool DoseSensitive =>
            CacheProperty(() =>
            {
                if (Instrument.Configuration.TemServerVersion >= Constants.MinimalVersionForCapDoseSensitiveInformation &&
                    SupportsProtectionStatus)
                {
                    return ProtectionStatus.ProtectionMechanisms.Contains(ProtectionMechanism.DosePrediction) ||
                           ProtectionStatus.ProtectionMechanisms.Contains(ProtectionMechanism.OverdoseDetection);
                }

                return IOMCameraDetector is IomAcquisitionCameraRCW.ICameraDetector2 {IsDoseSensitive: true};
            });

        /// <summary>
        /// Not cached: each read queries the operational status and converts its cause ID the same
        /// way the change event does.
        /// </summary>
        protected override CameraState State => ((NotOperationalCause) IOMOperationalStatus.IsOperational.notOperationalCauseID).ToOmpCameraState();

        protected override string NotOperationalReason => IOMOperationalStatus.IsOperational.notOperationalCauseDescription;

        protected override bool Insertable => CacheProperty(() => IOMInsertableDevice != null);

        /// <summary>
        /// Reads IOMInsertableDevice directly, so it only makes sense when Insertable is true.
        /// </summary>
        protected override DetectorInsertionState InsertionState => IOMInsertableDevice.InsertionState.ToOmpDetectorInsertionState();

        protected override double InsertionDelay => CacheProperty(() => Instrument.OmpConfiguration.CameraInsertionDelay);

        protected override ShutteringMode ShutteringMode
        {
            get => IOMBlankerShutterControl.SelectedShutter.ToOmpShutteringMode();
            set
            {
                // If the requested mode is already selected, SelectShutter is not called again.
                if (value == IOMBlankerShutterControl.SelectedShutter.ToOmpShutteringMode())
                {
                    return;
                }
                IOMBlankerShutterControl.SelectShutter(value.ToIomSystemBlankerShutters());
            }
        }

        /// <summary>
        /// The two modes are checked in a fixed order; if only the beam-sized shutter is supported,
        /// the result is [BeamSizedShutter].
        /// </summary>
        protected override ShutteringMode[] AvailableShutteringModes =>
            CacheProperty(() =>
            {
                if (IOMBlankerShutterControl == null)
                {
                    return Array.Empty<ShutteringMode>();
                }

                var supportedShutteringModes = new List<ShutteringMode>();
                AddShutterModeWhenSupported(supportedShutteringModes, ShutteringMode.BeamSizedShutter);
                AddShutterModeWhenSupported(supportedShutteringModes, ShutteringMode.BeamAndMagnificationSizedShutter);
                return supportedShutteringModes.ToArray();
            });

        /// <summary>
        /// The temporary single-acquisition mode is disposed when the lambda returns; because of
        /// caching it is created only on the first read, and the same pattern applies to the next
        /// three capability properties.
        /// </summary>
        protected override CorrectionMode[] SupportedCorrectionModes =>
            CacheProperty(() =>
            {
                using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.SingleAcquisition);
                return cameraAcquisitionMode.Object.CameraParameters.SupportedCorrectionModes;
            });

        protected override CameraReadoutArea[] SupportedReadoutAreas =>
            CacheProperty(() =>
            {
                using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.SingleAcquisition);
                return cameraAcquisitionMode.Object.CameraParameters.SupportedFixedReadoutAreas;
            });

        protected override bool SupportsPreExposure => false;

        protected override bool SupportsOptimalConversionRange => true;

        protected override RangeData<double> OptimalConversionRange => CacheProperty(() =>
        {
            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.SingleAcquisition);
            return cameraAcquisitionMode.Object.ElectronCounting.OptimalConversionRange;
        });

        protected override IResolution[] SupportedPixelBinningValues => CacheProperty(() =>
        {
            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.SingleAcquisition);
            return cameraAcquisitionMode.Object.CameraParameters.SupportedBinnings;
        });

        protected override bool SupportsProtectionStatus => IOMProtectionStatus != null;

        /// <summary>
        /// The support check comes before CacheProperty, so an unsupported detector throws on every
        /// access; otherwise a single CapProtectionStatus is created and given DisposeStack.
        /// </summary>
        protected override JalsaFen.VallaRex.Interfaces.IProtectionStatus ProtectionStatus
        {
            get
            {
                if (!SupportsProtectionStatus)
                {
                    throw new NotSupportedException(GetNotSupportedMessage(nameof(ProtectionStatus)));
                }

                return CacheProperty(() => new CapProtectionStatus(DisposeStack, PlatformAccess, IOMProtectionStatus, Name));
            }
        }

        protected override bool IgnoreUnavailableStorageSystem
        {
            get => IOMStorageSystemService?.IgnoreUnavailableStorageSystem ?? false;
            set
            {
                if (IOMStorageSystemService == null)
                {
                    return;
                }

                IOMStorageSystemService.IgnoreUnavailableStorageSystem = value;
            }
        }

        /// <summary>
        /// The interfaces must be resolved before events are subscribed, because the event sources
        /// come from IOMOperationalStatus and IOMInsertableDevice.
        /// </summary>
        public IomCapCameraDetector(IDisposeStack disposeStack, IPlatformAccess platformAccess, IInstrument instrument, IAcquisitionFactory iomAcquisitionFactory)
            : base(disposeStack, platformAccess, instrument, iomAcquisitionFactory)
        {
            IOMDeviceIdentification = IOMCameraDetector
                .As<IDeviceIdentification>()
                .ThrowWhenNull("IOMIDeviceIdentification");

            IOMDeviceInformation = IOMCameraDetector
                .As<IDeviceInformation>()
                .ThrowWhenNull("IOMIDeviceInformation");

            IOMOperationalStatus = IOMCameraDetector
                .As<IOperationalStatus>()
                .ThrowWhenNull("IOMIOperationalStatus");

            IOMCameraInformation = IOMCameraDetector
                .As<ICameraInformation>()
                .ThrowWhenNull("IOMICameraInformation");

            IOMInsertableDevice = IOMCameraDetector
                .As<IInsertableDevice>();

            IOMBlankerShutterControl = IOMCameraDetector
                .As<IBlankerShutterControl>();

            IOMProtectionStatus = IOMCameraDetector
                .As<Iom4AcquisitionRCW.IProtectionStatus>();

            IOMStorageSystemService = IOMCameraDetector
                .As<IStorageSystemService>();

            // The operational events interface is required; the insertion events source is null
            // when there is no insertable device, and SubscribeToEvents then skips it.
            var operationalStatusEvents = IOMOperationalStatus
                .As<IOperationalStatusEvents_Event>()
                .ThrowWhenNull("IOMIOperationalStatusEvents");
            var insertableDeviceEvents = IOMInsertableDevice?.As<IInsertableDeviceEvents_Event>();
            SubscribeToEvents(operationalStatusEvents, insertableDeviceEvents);
        }

        /// <summary>
        /// Rejects modes absent from the cached CapAcquisitionModes with InvalidOperationException.
        /// The device mode is created on the COM dispatcher at high priority, and the caller owns
        /// the returned disposable.
        /// </summary>
        protected override IDisposable<ICapCameraAcquisitionMode> CreateCameraAcquisitionMode(CapAcquisitionMode acquisitionMode)
        {
            if (!CapAcquisitionModes.Contains(acquisitionMode))
            {
                throw new InvalidOperationException($"Camera does not support {acquisitionMode}");
            }

            var iomCameraAcquisitionMode = PlatformAccess.COMDispatcher.Invoke(() =>
            {
                // Held in a local because CreateAcquisitionMode takes the interface ID by ref.
                var iomInterfaceId = acquisitionMode.ToIomInterfaceId();
                return IOMCameraDetector.CreateAcquisitionMode(ref iomInterfaceId);
            }, priority: DispatcherPriority.High);
            return new CapCameraAcquisitionMode(PlatformAccess, Name, acquisitionMode, iomCameraAcquisitionMode, true).ToDisposable();
        }

        protected override IDisposable<ICameraContext> CreateCameraContext(ICapCameraAcquisitionMode cameraAcquisitionMode)
        {
            return new CapCameraContext(PlatformAccess, this, cameraAcquisitionMode).ToDisposable();
        }

        protected override IDisposable<ICameraTask> CreateCameraTask(ICapCameraAcquisitionMode cameraAcquisitionMode)
        {
            return new CapCameraTask(PlatformAccess, cameraAcquisitionMode).ToDisposable();
        }

        /// <summary>
        /// Delegates to the factory carried by the acquisition mode itself.
        /// </summary>
        protected override IDisposable<ICameraExposureSettings> CreateCameraExposureSettings(ICapCameraAcquisitionMode cameraAcquisitionMode)
        {
            return cameraAcquisitionMode.ExposureSettingsFactory.CreateCameraExposureSettings(cameraAcquisitionMode);
        }

        /// <summary>
        /// Always reports enabled; Enable and Disable do nothing.
        /// </summary>
        protected override bool IsEnabled() => true;

        protected override void Enable()
        {
            // do nothing
        }

        protected override void Disable()
        {
            // do nothing
        }

        /// <summary>
        /// Returns at once when already inserted; otherwise it blocks until the tracker reports
        /// completion.
        /// </summary>
        protected override void Insert()
        {
            if (InsertionState == DetectorInsertionState.Inserted)
            {
                return;
            }

            var tracker = (IInsertableDeviceTracker)IOMInsertableDevice.StartInsert();
            tracker.WaitForCompleted();
        }

        /// <summary>
        /// Mirrors Insert: returns early when already retracted and otherwise waits for the retract
        /// tracker to finish.
        /// </summary>
        protected override void Retract()
        {
            if (InsertionState == DetectorInsertionState.Retracted)
            {
                return;
            }

            var tracker = (IInsertableDeviceTracker)IOMInsertableDevice.StartRetract();
            tracker.WaitForCompleted();
        }

        private void AddShutterModeWhenSupported(ICollection<ShutteringMode> supportedShutteringModes, ShutteringMode shutteringMode)
        {
            // Support is looked up by the IOM system shutter value that the OMP mode maps to.
            if (IOMBlankerShutterControl.SupportsSystemShutter[shutteringMode.ToIomSystemBlankerShutters()])
            {
                supportedShutteringModes.Add(shutteringMode);
            }
        }

        /// <summary>
        /// Each handler's += is paired with its -= and pushed onto DisposeStack, so the handlers
        /// stay attached until that stack is disposed.
        /// </summary>
        private void SubscribeToEvents(IOperationalStatusEvents_Event operationalStatusEvents, IInsertableDeviceEvents_Event insertableDeviceEvents)
        {
            DisposeStack.Push(operationalStatusEvents.Associate(
                events => events.IsOperationalChanged += OnIsOperationalChanged,
                events => events.IsOperationalChanged -= OnIsOperationalChanged));
            if (insertableDeviceEvents != null)
            {
                DisposeStack.Push(insertableDeviceEvents.Associate(
                    events => events.InsertionStateChanged += OnInsertionStateChanged,
                    events => events.InsertionStateChanged -= OnInsertionStateChanged));
            }
        }

        /// <summary>
        /// Uses the same cause-to-state conversion as State, so pushed and polled states agree.
        /// </summary>
        private void OnIsOperationalChanged(OperationalStatusInfo statusInfo) => RaiseStateChanged(((NotOperationalCause) statusInfo.notOperationalCauseID).ToOmpCameraState());

        private void OnInsertionStateChanged(InsertionState value) => RaiseInsertionStateChanged(value.ToOmpDetectorInsertionState());

        /// <summary>
        /// Returns 0 when dose fraction recording is unsupported or neither equidistant nor
        /// varidistant fractionation is available. Otherwise it builds settings for a placeholder
        /// fractionation type only to read MaxNumberOfFractions. It is not cached, so every call
        /// creates and disposes a mode.
        /// </summary>
        protected int GetMaximumNumberOfDoseFractions()
        {
            if (!CapAcquisitionModes.Contains(CapAcquisitionMode.DoseFractionRecording))
            {
                return 0;
            }

            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.DoseFractionRecording);
            var dummyFractionation = GetDummyFractionation(cameraAcquisitionMode.Object);
            if (dummyFractionation == null)
            {
                return 0;
            }

            using var fractionation = cameraAcquisitionMode.Object.DoseFractionationFactory.CreateFractionationSettings(dummyFractionation);
            return fractionation.Object.MaxNumberOfFractions;
        }

        /// <summary>
        /// Returns false without the dose fraction recording mode instead of letting
        /// CreateCameraAcquisitionMode throw.
        /// </summary>
        protected bool GetSupportsFractionationType(FractionationType fractionationType)
        {
            if (!CapAcquisitionModes.Contains(CapAcquisitionMode.DoseFractionRecording))
            {
                return false;
            }

            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.DoseFractionRecording);
            return cameraAcquisitionMode.Object.DoseFractionationFactory.SupportsFractionationType(fractionationType);
        }

        /// <summary>
        /// Three gates in order: the dose fraction recording mode, support for the fractionation
        /// type, then TIFF LZW among the settings' file formats; the first that fails gives false.
        /// </summary>
        protected bool GetSupportsTiffLzwFileFormat(FractionationType fractionationType)
        {
            if (!CapAcquisitionModes.Contains(CapAcquisitionMode.DoseFractionRecording))
            {
                return false;
            }

            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.DoseFractionRecording);
            if (!cameraAcquisitionMode.Object.DoseFractionationFactory.SupportsFractionationType(fractionationType))
            {
                return false;
            }

            var fractionationSettingsObjectType = fractionationType.ToOmpFractionationType();
            using var fractionationSettings = cameraAcquisitionMode.Object.DoseFractionationFactory.CreateFractionationSettings(fractionationSettingsObjectType);
            return fractionationSettings.Object.SupportedFileFormats.Contains(OutputFileFormat.TIFF_LZW);
        }

        /// <summary>
        /// Returns default when dynamic range control is absent or MaximumStepsHigh is 0; for
        /// example, MaximumStepsHigh 4 gives the range 1 to 4. It throws if single acquisition is
        /// unsupported.
        /// </summary>
        protected RangeData<int> GetSupportedNumberOfCombinedSubFramesRange()
        {
            using var cameraAcquisitionMode = CreateCameraAcquisitionMode(CapAcquisitionMode.SingleAcquisition);
            if (!cameraAcquisitionMode.Object.SupportsDynamicRangeControl)
            {
                return default;
            }

            var powerRange = cameraAcquisitionMode.Object.DynamicRangeControl.SupportedDynamicRangeCapabilities;
            return powerRange.MaximumStepsHigh != 0 ? new RangeData<int>(1, powerRange.MaximumStepsHigh) : default;
        }

        /// <summary>
        /// Prefers equidistant over varidistant fractionation and returns null when the factory
        /// supports neither.
        /// </summary>
        private static IFractionationType GetDummyFractionation(ICapCameraAcquisitionMode cameraAcquisitionMode)
        {
            if (cameraAcquisitionMode.DoseFractionationFactory.SupportsFractionationType(FractionationType.EquidistantFractionation))
            {
                return FractionationType.EquidistantFractionation.ToOmpFractionationType();
            }

            if (cameraAcquisitionMode.DoseFractionationFactory.SupportsFractionationType(FractionationType.VaridistantFractionation))
            {
                return FractionationType.VaridistantFractionation.ToOmpFractionationType();
            }

            return null;
        }
    }
}
