/*
 * Tests how a gain reference acquisition follows the camera of the acquisition preset, Exposure,
 * through a microscope config repository over a preset file in a fresh temp path. Loading a preset
 * makes it current. The test then changes the Exposure camera with Exposure current and with Atlas
 * current, and it counts the CanAcquireGainReferenceChanged events. A request to acquire must drop
 * while it can't be met and come back when the camera allows it again. Once the acquisition is
 * disposed, further camera changes must raise no event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.Tests
{
    public class GainReferenceAcquisitionTests
    {
        /// <summary>
        /// The acquisition reads the preset names from here; Exposure matches a preset of the
        /// config service below.
        /// </summary>
        private sealed class Parameters : IOptimizeOpticsParameters
        {
            public string AcquisitionPresetName => "Exposure";
            public string HolePresetName => "Eucentric";
        }

        // The offline instrument has no camera that takes gain references: this microscope has them.
        private sealed class MicroscopeService : IMicroscopeService
        {
            /// <summary>
            /// Only the name Unsupported is refused by this service.
            /// </summary>
            public bool CanAcquireGainReference(string cameraName) => cameraName != "Unsupported";
            /// <summary>
            /// Every other member throws, so any call from the acquisition beyond
            /// CanAcquireGainReference fails the test.
            /// </summary>
            public void RegisterOffloadingHandler(Rendario.Applications.Common.Omp.Interface.IOffloadingHandler offloadingHandler) => throw new NotSupportedException();
            public Optics GetCurrentTemOptics() => throw new NotSupportedException();
            public void GetCurrentTemOptics(Optics optics) => throw new NotSupportedException();
            public string GetDetectorCommercialName(string detectorName) => throw new NotSupportedException();
            public Optics GetCurrentStemOptics() => throw new NotSupportedException();
            public void GetCurrentStemOptics(Optics optics) => throw new NotSupportedException();
            public bool IsEftemOn() => throw new NotSupportedException();
            public bool IsBioQuantumPresent() => throw new NotSupportedException();
            public bool IsPhasePlateAvailable() => throw new NotSupportedException();
            public Version GetTemServerVersion() => throw new NotSupportedException();
            public bool IsPhasePlateInserted() => throw new NotSupportedException();
            public bool IsAutoloaderXAvailable() => throw new NotSupportedException();
            public bool IsThermionicGun() => throw new NotSupportedException();
            public bool HasCFEG() => throw new NotSupportedException();
            public bool IsAutomaticAvoidVibrationEnabled() => throw new NotSupportedException();
            public void SetAutomaticAvoidVibration(bool enabled) => throw new NotSupportedException();
            public bool AreColumnValvesClosed() => throw new NotSupportedException();
            public void OpenColumnValves() => throw new NotSupportedException();
            public void CloseColumnValves() => throw new NotSupportedException();
            public double? GetBeamCurrent() => throw new NotSupportedException();
            public double GetFullReachableStageRange() => throw new NotSupportedException();
            public string GetRootStoragePath() => throw new NotSupportedException();
            public IApertureMechanism GetApertureMechanism(ApertureMechanismId id) => throw new NotSupportedException();
            public IAperture GetLargestCircularAperture(ApertureMechanismId id) => throw new NotSupportedException();
            public IEnumerable<string> GetAvailableCameraDetectorNames(OpticalMode? opticalMode, MagnificationSeries series) => throw new NotSupportedException();
            public ICameraSetting GetCameraSetting(string cameraName) => throw new NotSupportedException();
            public IEnumerable<string> GetCalibratedCameraDetectorNames(OpticalMode opticalMode, MagnificationSeries series) => throw new NotSupportedException();
        }

        [Fact]
        public void CameraChangeOnCurrentAcquisitionPresetTogglesAcquisitionAndKeepsRequest()
        {
            // A Guid in the path gives each run its own preset storage; Atlas and Exposure are the
            // presets it holds.
            var presets = new ModuleConfigurationService<MicroscopeSettings>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), "Atlas", "Exposure");
            var repository = new MicroscopeConfigRepository(presets);
            presets.Load("Exposure");
            // With no preset name given, the camera is set on the current preset, Exposure, loaded
            // on the line before.
            repository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraName, "Falcon");
            var acquisition = new GainReferenceAcquisition(repository, new Parameters(), new MicroscopeService());
            var canChanges = 0;
            acquisition.CanAcquireGainReferenceChanged += (s, e) => canChanges++;

            acquisition.ShouldAcquireGainReference = true;
            Assert.True(acquisition.ShouldAcquireGainReference);

            // Changing the current acquisition preset's camera to Ceta is expected to clear both
            // the ability and the request.
            repository.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraName, "Ceta");
            Assert.False(acquisition.CanAcquireGainReference);
            Assert.False(acquisition.ShouldAcquireGainReference);

            // With Atlas current, a camera change on Exposure is expected to leave
            // CanAcquireGainReference false.
            presets.Load("Atlas");
            repository.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraName, "Falcon");
            Assert.False(acquisition.CanAcquireGainReference);

            // Once Exposure is current again and its camera is Falcon, the request set earlier is
            // expected to come back true.
            presets.Load("Exposure");
            repository.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraName, "Falcon");
            Assert.True(acquisition.ShouldAcquireGainReference);
            // Two events: one at the change to Ceta and one when Exposure turns back to Falcon;
            // the Atlas step raised none.
            Assert.Equal(2, canChanges);

            // After Dispose the count stays at 2, so the acquisition no longer reacts to
            // repository changes.
            acquisition.Dispose();
            repository.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraName, "Ceta");
            Assert.Equal(2, canChanges);
        }
    }
}
