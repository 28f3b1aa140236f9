// Stand-in for ColumnBufferCycleTask of the outside Rendario.Applications.Common.Tasks library: the cycle of the column's
// buffer tank, a device run that is not rebuilt here; the instrument runs it only where its vacuum supports it, which the
// offline instrument does not, so Execute has nothing to drive.
namespace Rendario.Applications.Common.Tasks
{
    public class ColumnBufferCycleTask : ITask
    {
        /// <summary>Runs a cycle even when none is due.</summary>
        public bool ForceRun { get; set; }

        /// <summary>Execute returns only once the cycle has ended.</summary>
        public bool Synchronous { get; set; }

        public void Execute()
        {
        }
    }
}
