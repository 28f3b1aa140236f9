/*
 * Public entry point that builds a Service; the returned service is not yet started.
 */
using Raldano.Logging;


namespace Raldano.Rpc
{
    public class ServiceFactory
    {
        public static IService CreateService(IGate gate, string serviceId, string serviceName, ILogger logger)
        {
            return new Service(gate, serviceId, serviceName, logger);
        }
    }
}
