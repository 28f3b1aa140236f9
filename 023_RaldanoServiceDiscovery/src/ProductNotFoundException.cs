using Raldano.ServiceDiscovery.Exceptions;

namespace Raldano.ServiceDiscovery
{
    /// <summary>The service discovery holds no product, run or service of the given identifier.</summary>
    public class ProductNotFoundException : ServiceDiscoveryException
    {
        public ProductNotFoundException(string message)
            : base(message)
        {
        }
    }
}
