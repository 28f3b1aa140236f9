/*
 * Task contract with a batch mode flag and a batch position name, also holding the updated output
 * file name.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface ISetOutputFileNameForTheCurrentPositionTask : ITask
    {
        bool BatchMode { get; set; }

        string BatchPositionName { get; set; }

        string UpdatedOutputFileName { get; set; }
    }
}
