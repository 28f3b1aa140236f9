namespace Rendario.Applications.Common.Tasks
{
    /// <summary>
    /// What a task calls to have the column valves opened before it exposes a camera; the
    /// program's column valves operator does the work. The task execution service's acquisitions
    /// take it, so it stands in the services assembly, under the task library's namespace that its callers use.
    /// </summary>
    public interface IAutomateColumnValvesService
    {
        /// <summary>
        /// Opens the column valves; false when they could not be opened.
        /// </summary>
        bool OpenColumnValves();
    }
}
