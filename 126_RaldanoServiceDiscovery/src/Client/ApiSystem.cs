using System;

namespace Raldano.ServiceDiscovery.Client
{
    /// <summary>
    /// Represents a method for creating an exception from the specified
    /// method name and response.
    /// </summary>
    public delegate Exception ExceptionFactory(String methodName, IApiResponse response);
}
