/*
 * Groups several task services into one, calling subscribe and unsubscribe on each in list order.
 */
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class SequenceService : ICompositeService
    {
        public IList<ITaskService> Services { get; }

        public SequenceService(IList<ITaskService> services)
        {
            Services = services;
        }

        public void SubscribeToService()
        {
            // An exception from one service stops the loop and leaves the later services
            // unsubscribed; an empty list does nothing.
            foreach (ITaskService service in Services)
            {
                service.SubscribeToService();
            }
        }

        public void UnSubscribeFromService()
        {
            foreach (ITaskService service in Services)
            {
                service.UnSubscribeFromService();
            }
        }
    }
}
