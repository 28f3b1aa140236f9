/*
 * Task contract holding the column valves object the task acts on.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    public interface ICloseColumnValvesTask : ITask
    {
        IColumnValves CloseColumnValves { get; set; }
    }
}
