using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.Apm
{
    /// <summary>
    /// The settings and result members of <see cref="CenterBeamTask"/>; the result stays null
    /// until the task has produced one.
    /// </summary>
    public partial class CenterBeamTask
    {
        public CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }

        public unsafe CenterBeamTaskSettings Settings { get; set; } = new CenterBeamTaskSettings(
            (Rendario.AutoStar.Tasks.Shared.Unmanaged.ICenterBeamTask.Settings*)Unmanaged.NativeHeap.New(48));

        public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        public CenterBeamTaskResult Result { get; }
    }
}
