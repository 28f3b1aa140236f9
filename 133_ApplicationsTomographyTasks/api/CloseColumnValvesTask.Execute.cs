// Added: the run of CloseColumnValvesTask, whose file holds its inputs only: the valves that it is given are closed
// through its task scheduler; without valves nothing is closed.
namespace Applications.Tomography.Tasks
{
    public partial class CloseColumnValvesTask
    {
        protected override void OnExecute()
        {
            CheckExecutionStatus();
            if (CloseColumnValves == null)
            {
                return;
            }

            _log.Developer2.Information("Closing the column valves.");
            _taskScheduler.Schedule(CloseColumnValves.Close).GetAwaiter().GetResult();
        }
    }
}
