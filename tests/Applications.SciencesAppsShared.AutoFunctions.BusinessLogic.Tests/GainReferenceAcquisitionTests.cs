using System;
using System.Collections.Generic;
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
        private sealed class ConfigRepository : IMicroscopeConfigRepository
        {
            public readonly Dictionary<string, string> Cameras = new Dictionary<string, string>();

            public string CurrentPreset { get; set; }

            public event EventHandler<SettingChangedEventArgs> SettingChanged;

            public string GetCurrentPreset() => CurrentPreset;

            public T GetMicroscopeSetting<T>(string presetName, string settingKey) => (T)(object)Cameras[presetName];

            public void SetCamera(string preset, string camera)
            {
                Cameras[preset] = camera;
                SettingChanged?.Invoke(this, new SettingChangedEventArgs(MicroscopeConfigPropertyKeys.CameraName, camera));
            }

            public bool HasSubscribers => SettingChanged != null;
        }

        private sealed class Parameters : IOptimizeOpticsParameters
        {
            public string AcquisitionPresetName => "Exposure";
            public string HolePresetName => "Eucentric";
        }

        private sealed class MicroscopeService : IMicroscopeService
        {
            public bool CanAcquireGainReference(string cameraName) => cameraName != "Unsupported";
            public Optics GetCurrentTemOptics() => throw new NotSupportedException();
            public void GetCurrentTemOptics(Optics optics) => throw new NotSupportedException();
            public string GetDetectorCommercialName(string detectorName) => throw new NotSupportedException();
            public Optics GetCurrentStemOptics() => throw new NotSupportedException();
            public void GetCurrentStemOptics(Optics optics) => throw new NotSupportedException();
            public bool IsEftemOn() => throw new NotSupportedException();
            public bool IsBioQuantumPresent() => throw new NotSupportedException();
            public bool IsPhasePlateAvailable() => throw new NotSupportedException();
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
        }

        [Fact]
        public void CameraChangeOnCurrentAcquisitionPresetTogglesAcquisitionAndKeepsRequest()
        {
            var repository = new ConfigRepository { CurrentPreset = "Exposure" };
            repository.Cameras["Exposure"] = "Falcon";
            var acquisition = new GainReferenceAcquisition(repository, new Parameters(), new MicroscopeService());
            var canChanges = 0;
            acquisition.CanAcquireGainReferenceChanged += (s, e) => canChanges++;

            acquisition.ShouldAcquireGainReference = true;
            Assert.True(acquisition.ShouldAcquireGainReference);

            repository.SetCamera("Exposure", "Ceta");
            Assert.False(acquisition.CanAcquireGainReference);
            Assert.False(acquisition.ShouldAcquireGainReference);

            repository.CurrentPreset = "Atlas";
            repository.SetCamera("Exposure", "Falcon");
            Assert.False(acquisition.CanAcquireGainReference);

            repository.CurrentPreset = "Exposure";
            repository.SetCamera("Exposure", "Falcon");
            Assert.True(acquisition.ShouldAcquireGainReference);
            Assert.Equal(2, canChanges);

            acquisition.Dispose();
            Assert.False(repository.HasSubscribers);
        }
    }
}
