/*
 * Registers its handler on the token once, when built, and relays each request to the tasks
 * registered at that moment. Subscribing and unsubscribing lock on one object, and the relay works
 * on a copy taken under that lock, so the list can change while a request is being handed on.
 */
using System.Collections.Generic;
using Rendario;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Hands each stop, pause or resume request of the token on to every task subscribed at that moment.
    /// </summary>
    public class ControllableService : IControllableService
    {
        private readonly object sync = new object();
        private readonly List<IControllableTask> tasks = new List<IControllableTask>();

        public ControllableService(IControllableToken controllableToken)
        {
            controllableToken.TokenActionEvent += OnTokenAction;
        }

        public void SubscribeTaskToService(IControllableTask task)
        {
            lock (sync)
            {
                // A list, so a task added twice is told each request twice, and each Remove call
                // takes out only one of its entries.
                tasks.Add(task);
            }
        }

        public void UnsubscribeFromService(IControllableTask task)
        {
            lock (sync)
            {
                tasks.Remove(task);
            }
        }

        private void OnTokenAction(object sender, EventArgs<TaskTokenAction> e)
        {
            IControllableTask[] subscribed;
            lock (sync)
            {
                // Copied under the lock so the loop runs outside it: a task that subscribes or
                // unsubscribes from inside Stop, Pause or Resume neither changes the list mid-loop
                // nor waits on the lock, and a task removed after the copy still gets this
                // request.
                subscribed = tasks.ToArray();
            }

            foreach (var task in subscribed)
            {
                // An exception thrown by one task ends the loop, so the tasks after it in the copy
                // are not told this request.
                switch (e.Data)
                {
                    case TaskTokenAction.Stop:
                        task.Stop();
                        break;
                    case TaskTokenAction.Pause:
                        task.Pause();
                        break;
                    case TaskTokenAction.Resume:
                        task.Resume();
                        break;
                }
            }
        }
    }
}
