/*
 * Read-only settings that an API client reads: credentials, API keys with prefixes, base path,
 * headers, timeout, proxy, user agent, client certificates, and Polly retry policies for
 * synchronous and asynchronous HTTP calls.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Polly;

namespace Raldano.RootServiceDiscovery.Client;

public interface IReadableConfiguration
{
	string AccessToken { get; }

	IDictionary<string, string> ApiKey { get; }

	IDictionary<string, string> ApiKeyPrefix { get; }

	string BasePath { get; }

	string DateTimeFormat { get; }

	/// <summary>
	/// Marked obsolete in favour of DefaultHeaders, so any use raises a build warning.
	/// </summary>
	[System.Obsolete("Use DefaultHeaders instead.")]
	IDictionary<string, string> DefaultHeader { get; }

	IDictionary<string, string> DefaultHeaders { get; }

	string TempFolderPath { get; }

	int Timeout { get; }

	WebProxy Proxy { get; }

	string UserAgent { get; }

	string Username { get; }

	string Password { get; }

	string GetApiKeyWithPrefix(string apiKeyIdentifier);

	X509CertificateCollection ClientCertificates { get; }

	Policy<HttpResponseMessage> RetryPolicy { get; }

	AsyncPolicy<HttpResponseMessage> AsyncRetryPolicy { get; }
}
