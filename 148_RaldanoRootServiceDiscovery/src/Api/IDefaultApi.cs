namespace Raldano.RootServiceDiscovery.Api;

/// <summary>The root service discovery API, with blocking and asynchronous operations.</summary>
public interface IDefaultApi : IDefaultApiSync, IDefaultApiAsync
{
}
