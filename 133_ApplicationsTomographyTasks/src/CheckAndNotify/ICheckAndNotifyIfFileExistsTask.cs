/*
 * Task contract naming a file by name and directory, with a flag for batch mode.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface ICheckAndNotifyIfFileExistsTask : ITask
    {
        string FileName { get; set; }

        string FileDirectory { get; set; }

        bool BatchMode { get; set; }
    }
}
