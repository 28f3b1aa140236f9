using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Tests
{
    internal class RecordingStatus : IStatusUpdateService
    {
        public readonly List<string> Errors = new List<string>();

        public event EventHandler<StatusUpdateEventArgs> StatusUpdatePosted { add { } remove { } }
        public event EventHandler<MessageReportedEventArgs> MessageReported { add { } remove { } }
        public void ReportStatus(string message) { }
        public void ReportStatus(string message, double progressAsPercentage) { }
        public void ReportStatus(bool clearStatus, string message) { }
        public void ReportStatus(bool clearStatus, string message, double progressAsPercentage) { }
        public void ClearStatus() { }
        public void ReportProgress(bool clearProgress, double progressAsPercentage) { }
        public void ReportProgress(double progressAsPercentage) { }
        public void ClearProgress() { }
        public void ReportMessage(string message) { }
        public void ReportNotification(string notificationMessage, string caption = null) { }
        public void ReportError(string errorMessage, string caption = null, bool reportStatusMessage = false) => Errors.Add(errorMessage);
    }

    internal class FakeMicroscope : IMicroscopeService
    {
        public Optics Optics = new Optics();

        public Optics GetCurrentTemOptics() => new Optics(Optics);
        public void GetCurrentTemOptics(Optics optics) => optics.BeamDiameter = Optics.BeamDiameter;
        public string GetDetectorCommercialName(string detectorName) => "Commercial " + detectorName;
        public Optics GetCurrentStemOptics() => throw new NotSupportedException();
        public void GetCurrentStemOptics(Optics optics) => throw new NotSupportedException();
        public bool IsEftemOn() => false;
        public bool IsBioQuantumPresent() => false;
        public bool IsPhasePlateAvailable() => false;
        public bool IsPhasePlateInserted() => false;
        public bool IsAutoloaderXAvailable() => false;
        public bool IsThermionicGun() => false;
        public bool HasCFEG() => false;
        public bool IsAutomaticAvoidVibrationEnabled() => false;
        public void SetAutomaticAvoidVibration(bool enabled) { }
        public bool AreColumnValvesClosed() => false;
        public void OpenColumnValves() { }
        public void CloseColumnValves() { }
        public double? GetBeamCurrent() => null;
        public double GetFullReachableStageRange() => 0;
        public bool CanAcquireGainReference(string cameraName) => false;
        public string GetRootStoragePath() => null;
        public IApertureMechanism GetApertureMechanism(ApertureMechanismId id) => null;
        public IAperture GetLargestCircularAperture(ApertureMechanismId id) => null;
        public IEnumerable<string> GetAvailableCameraDetectorNames(OpticalMode? opticalMode, MagnificationSeries series) => new string[0];
    }

    internal class FakeConfiguration : IModuleConfigurationService<MicroscopeSettings>
    {
        public readonly Dictionary<string, MicroscopeSettings> Presets = new Dictionary<string, MicroscopeSettings> { ["Acquisition"] = new MicroscopeSettings() };
        public string Imported;

        public KeyValuePair<string, MicroscopeSettings> Current => new KeyValuePair<string, MicroscopeSettings>("Acquisition", Presets["Acquisition"]);
        public event EventHandler<Rendario.EventArgs<MicroscopeSettings>> ConfigurationChanged { add { } remove { } }
        public string CurrentKey => Current.Key;
        public IEnumerable<string> GetAvailableItems() => Presets.Keys;
        public void Load(string name) { }
        public void Persist() { }
        public MicroscopeSettings Get(string name) => Presets[name];
        public void Import(string sourcePath, ISettingsAssigner<MicroscopeSettings> assigner) => Imported = sourcePath;
    }

    internal class FakeValidator : IMicroscopeSettingsValidator<MicroscopeSettings>
    {
        public MicroscopeSettingsValidationResult Result;

        public MicroscopeSettingsValidationResult ValidateLastUsedSettings() => Result;
        public MicroscopeSettingsValidationResult ValidateSettingsFromFile(string filePath) => Result;
        public MicroscopeSettingsValidationResult ValidateSettings(IDictionary<string, MicroscopeSettings> settings) => Result;
    }

    internal class CountingRevisor : IMicroscopeSettingsRevisor
    {
        public int Revisions;

        public void ReviseSettings<TMicroscopeSettings>(IModuleConfigurationService<TMicroscopeSettings> appDataService)
            where TMicroscopeSettings : MicroscopeSettings => Revisions++;
    }

    internal class NoLock : IInstrumentLockService
    {
        public event EventHandler LockStateChanged { add { } remove { } }
        public bool IsLocked() => false;
        public object Lock(string owner) => null;
        public void Lock(out object lockOwner) => lockOwner = null;
        public void Unlock(ref object token) => token = null;
    }

    internal class NoTasks : ITaskExecutionService
    {
        public void SetOptics(Optics optics, int attempts) { }
        public void MoveStage(StagePosition position, StageAxisMask mask, double settlingTime, StageMovementOptions options) { }
    }
}
