// Stand-in for Microsoft.Practices.Unity.UnityServiceLocator (old Unity API): the service locator
// over a container, that the host sets as the current locator.
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Microsoft.Practices.Unity
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer container;

        public UnityServiceLocator(IUnityContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return container.ResolveAll(serviceType);
        }
    }
}
