namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// A service that a task is linked to while it runs.
    /// </summary>
    public interface ITaskService
    {
        void SubscribeToService();

        void UnSubscribeFromService();
    }
}
