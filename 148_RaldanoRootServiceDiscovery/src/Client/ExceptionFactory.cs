/*
 * Delegate that builds an Exception from a calling method's name and its response.
 */
using System;

namespace Raldano.RootServiceDiscovery.Client;

public delegate Exception ExceptionFactory(string methodName, IApiResponse response);
