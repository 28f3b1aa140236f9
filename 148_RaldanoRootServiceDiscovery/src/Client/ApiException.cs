using System;

namespace Raldano.RootServiceDiscovery.Client;

/// <summary>The root service discovery answered a request with an error.</summary>
public class ApiException : Exception
{
	public ApiException(int errorCode, string message)
		: base(message)
	{
		ErrorCode = errorCode;
	}

	public int ErrorCode { get; }
}
