// Stand-in for IAutomateColumnValvesService of the outside Rendario.Applications.Common.Tasks library: what a task calls to
// have the column valves opened before it exposes a camera; the program's column valves operator does the work.
namespace Rendario.Applications.Common.Tasks
{
    public interface IAutomateColumnValvesService
    {
        /// <summary>
        /// Opens the column valves; false when they could not be opened.
        /// </summary>
        bool OpenColumnValves();
    }
}
