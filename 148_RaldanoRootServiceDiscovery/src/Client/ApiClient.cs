/*
 * Builds the URL from the base path, the operation path and the non-null query pairs. It sends the
 * request under one deadline with any configured retry policy, and packs the status, headers, raw
 * body and deserialized data into an ApiResponse. Error status codes come back in the response
 * rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Raldano.RootServiceDiscovery.Client;

/// <summary>
/// Sends the requests of the root service discovery API over HTTP, with bodies and answers as JSON.
/// A request that runs past its time-out fails with a <see cref="WebException"/> of status
/// <see cref="WebExceptionStatus.Timeout"/>.
/// </summary>
internal class ApiClient
{
	private static readonly HttpMethod Patch = new HttpMethod("PATCH");

	public async Task<ApiResponse<T>> SendAsync<T>(IReadableConfiguration configuration, HttpMethod method, string path,
		IEnumerable<KeyValuePair<string, string>> query, object body, int? timeoutMilliseconds, CancellationToken cancellationToken)
	{
		var uri = configuration.BasePath + path;
		// Pairs with a null value are left out, and keys and values are escaped. So ("apiVersion",
		// null) adds nothing, and ("q", "a b") adds "q=a%20b".
		var queryText = string.Join("&", (query ?? Enumerable.Empty<KeyValuePair<string, string>>())
			.Where(p => p.Value != null)
			.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		if (queryText.Length > 0)
		{
			uri += "?" + queryText;
		}
		var handler = new HttpClientHandler();
		if (configuration.Proxy != null)
		{
			handler.Proxy = configuration.Proxy;
		}
		if (configuration.ClientCertificates != null)
		{
			handler.ClientCertificates.AddRange(configuration.ClientCertificates);
		}
		// HttpClient's own time-out is switched off so that the linked token alone enforces the
		// deadline. This lets the catch below tell a timeout apart from the caller's cancellation.
		using (var client = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan })
		using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
		{
			// The deadline starts before the first attempt, so it spans every retry together.
			timeout.CancelAfter(timeoutMilliseconds ?? configuration.Timeout);
			// A fresh request is built for each attempt because HttpClient refuses to send one
			// HttpRequestMessage twice.
			Func<HttpRequestMessage> createRequest = () =>
			{
				var request = new HttpRequestMessage(method, uri);
				foreach (var header in configuration.DefaultHeaders)
				{
					request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
				request.Headers.UserAgent.ParseAdd(configuration.UserAgent);
				request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
				if (body != null)
				{
					request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
				}
				return request;
			};
			HttpResponseMessage response;
			try
			{
				// An async retry policy wins over a blocking one; with neither, the request is
				// sent once.
				if (configuration.AsyncRetryPolicy != null)
				{
					response = await configuration.AsyncRetryPolicy.ExecuteAsync(token => client.SendAsync(createRequest(), token), timeout.Token);
				}
				else if (configuration.RetryPolicy != null)
				{
					response = configuration.RetryPolicy.Execute(() => client.SendAsync(createRequest(), timeout.Token).GetAwaiter().GetResult());
				}
				else
				{
					response = await client.SendAsync(createRequest(), timeout.Token);
				}
			}
			catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
			{
				throw new WebException($"The request to '{uri}' timed out.", WebExceptionStatus.Timeout);
			}
			using (response)
			{
				// The body is read on failures too, so RawContent carries the server's error text.
				var rawContent = response.Content == null ? null : await response.Content.ReadAsStringAsync();
				var headers = new Multimap<string, string>();
				foreach (var header in response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>()))
				{
					foreach (var value in header.Value)
					{
						headers.Add(header.Key, value);
					}
				}
				var data = default(T);
				// Data is deserialized only from a non-empty successful body and not when T is
				// object, so errors and the health check leave it at its default.
				if (response.IsSuccessStatusCode && typeof(T) != typeof(object) && !string.IsNullOrEmpty(rawContent))
				{
					data = JsonConvert.DeserializeObject<T>(rawContent);
				}
				return new ApiResponse<T>(response.StatusCode, headers, data, rawContent)
				{
					ErrorText = response.IsSuccessStatusCode ? null : response.ReasonPhrase
				};
			}
		}
	}
}
