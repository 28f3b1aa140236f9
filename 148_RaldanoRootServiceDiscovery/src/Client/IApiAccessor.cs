/*
 * Members shared by both API interfaces: configuration, base path and exception factory.
 */
namespace Raldano.RootServiceDiscovery.Client;

public interface IApiAccessor
{
	IReadableConfiguration Configuration { get; set; }

	string GetBasePath();

	ExceptionFactory ExceptionFactory { get; set; }
}
