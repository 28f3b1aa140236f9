// Stand-in for Microsoft.Practices.ServiceLocation.ServiceLocator (CommonServiceLocator 1.3 API):
// the current locator is the one that the served CommonServiceLocator 2.0.5 holds, set by the host
// through CommonServiceLocator.ServiceLocator.SetLocatorProvider.
namespace Microsoft.Practices.ServiceLocation
{
    public static class ServiceLocator
    {
        public static CommonServiceLocator.IServiceLocator Current
        {
            get { return CommonServiceLocator.ServiceLocator.Current; }
        }
    }
}
