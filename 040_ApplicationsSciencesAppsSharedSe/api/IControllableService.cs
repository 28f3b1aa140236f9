using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Passes stop, pause and resume requests on to the tasks subscribed to it.
    /// </summary>
    public interface IControllableService
    {
        void SubscribeTaskToService(IControllableTask task);

        void UnsubscribeFromService(IControllableTask task);
    }
}
