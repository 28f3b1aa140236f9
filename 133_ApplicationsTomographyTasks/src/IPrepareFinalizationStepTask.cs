/*
 * Task contract carrying a sequencer execution status for the finalization step.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IPrepareFinalizationStepTask : ITask
    {
        IExecutionStatus ExecutionStatus { get; set; }
    }
}
