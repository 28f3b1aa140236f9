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

        public CenterBeamTaskSettings Settings { get; set; }

        public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        public CenterBeamTaskResult Result { get; }
    }
}
