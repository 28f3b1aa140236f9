using System;
using Microsoft.Practices.Unity;

namespace Applications.SciencesAppsShared.SequencerFramework.Activity
{
    /// <summary>
    /// Hands the sequencer's activities the services registered in the container.
    /// </summary>
    public class ServiceProvider : IServiceProvider
    {
        private IUnityContainer Container { get; }

        public ServiceProvider(IUnityContainer container)
        {
            Container = container;
        }

        public object GetService(Type serviceType)
        {
            return Container.Resolve(serviceType, null);
        }
    }
}
