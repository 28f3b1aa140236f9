/*
 * Declares a task with read-write settings and diagnostic settings, read-only results, and
 * disposal.
 */
namespace Rendario.AutoStar.Tasks.Apm
{
    public interface IAlignCondenserCenterTemTask : ITask, System.IDisposable
    {
        AlignCondenserCenterTemTaskSettings Settings { get; set; }

        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        AlignCondenserCenterTemTaskResults Results { get; }
    }
}
