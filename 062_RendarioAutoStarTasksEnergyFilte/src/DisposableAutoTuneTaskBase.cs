using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    /// <summary>
    /// Managed side of the native AutoTune task: holds the settings handed to the native task and
    /// releases it on dispose.
    /// </summary>
    public abstract class DisposableAutoTuneTaskBase : UnmanagedTaskBase
    {
        protected unsafe DisposableAutoTuneTaskBase(Unmanaged.IAutoTuneTask* pTask) : base(pTask)
        {
        }

        public CameraAcquisitionSettings CreateCameraAcquisitionSettings(string cameraName)
        {
            return new CameraAcquisitionSettings(cameraName);
        }

        public CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

        public DiagnosticDataSettings DiagnosticDataSettings { get; set; }
    }
}
