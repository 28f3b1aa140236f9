using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities
{
    /// <summary>
    /// An activity of an acquisition run, registered at the DMP server.
    /// </summary>
    public interface IDMPAcquisitionRunActivity
    {
        string Id { get; }
        bool IsManualActivity { get; }
        bool IsStarted { get; }
        bool IsCompleted { get; }
        void Stop(Result result);
        void Cancel();
    }
}
