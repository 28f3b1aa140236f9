/*
 * Sends JSON REST requests through an injected HttpClient and turns the responses into typed
 * results or exceptions. Each public method validates its arguments, serializes any body with
 * CreateContent, sends the request through RequestExecutorAsync and compares the status with an
 * expected code. On a match, GET, PATCH and POST unwrap the Data of a DefaultResponse<T>, while
 * DELETE and PUT return nothing. On a mismatch the body is read as an ErrorResponse, and its
 * message goes into an InvalidOperationException along with both status codes and the reason
 * phrase.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Services;
using Core.Shared.Utilities.Middleware;
using Core.Shared.Utilities.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Core.Shared.Utilities.Services
{
    public sealed class HttpClientService : IHttpClientService
    {
        /// <summary>
        /// Instance field: each instance keeps the client it was created with.
        /// </summary>
        readonly HttpClient _httpClient;



        public HttpClientService(HttpClient httpClient) => _httpClient = httpClient.ThrowWhenNull(nameof(httpClient));

        /// <summary>
        /// Every transport call passes through here, so any exception it throws, from network
        /// failures to timeouts, reaches callers as an InvalidOperationException with the original
        /// as inner exception and its message appended.
        /// </summary>
        static async Task<HttpResponseMessage> RequestExecutorAsync(Func<Task<HttpResponseMessage>> asyncFunc)
        {
            try
            {
                return await asyncFunc();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"httpClient failed. {ex.Message}", ex);
            }
        }

        static void ValidateArguments(string url)
        {
            // IsNullOrWhiteSpace means an empty or blank URL such as " " is also reported as
            // ArgumentNullException, not only null.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullException(nameof(url));
            }
        }

        static void ValidateArguments<T>(string url, T value) where T : class
        {
            ValidateArguments(url);

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
        }
        /// <summary>
        /// The body is indented UTF-8 JSON with the JSON content type, and StringEnumConverter
        /// writes enums by name rather than by number.
        /// </summary>
        static HttpContent CreateContent<T>(T obj) where T : class
        {
            // convert it to json and put it in HTTP Content
            var serializedContent = JsonConvert.SerializeObject(obj, Formatting.Indented, new JsonConverter[] { new Newtonsoft.Json.Converters.StringEnumConverter() });
            var content = new StringContent(serializedContent, Encoding.UTF8, FileFormat.Json.ToContentType());

            return content;
        }

        static T DeserializeJsonResponse<T>(HttpResponseMessage result) where T : class
        {
            try
            {
                var json = GetPlainResponse(result);
                // An empty body on 404 is reported as NotSupportedException with the request URI;
                // an empty body on any other status deserializes to null and ends as
                // InvalidOperationException.
                if (string.IsNullOrEmpty(json) && result.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new NotSupportedException(Messages.NotSupported.FormatInvariant(result.RequestMessage.RequestUri));
                }

                // MissingMemberHandling.Error makes any JSON property without a matching member on
                // T fail, so a response with an extra field is rejected instead of silently
                // ignored.
                var settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Error
                };

                var response = JsonConvert.DeserializeObject<T>(json, settings);

                // A body of literal null deserializes to null; throwing here routes that case into
                // the generic catch below.
                if (response == null)
                {
                    throw new NullReferenceException();
                }

                return response;
            }
            catch (NotSupportedException)
            {
                throw; //rethrow whole stack
            }
            catch (Exception)
            {
                // Any other failure, including bad JSON, missing members and the null case,
                // becomes one InvalidOperationException naming T; the original exception is not
                // attached.
                throw new InvalidOperationException(Messages.InvalidResponse.FormatInvariant(typeof(T).Name));
            }
        }

        static string GetPlainResponse(HttpResponseMessage result)
        {
            // Waits on the async read so the deserializer can stay synchronous; it runs inside the
            // caller's using block, before the response is disposed.
            return result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete Http request with customized URL string
        /// </summary>
        /// <param name="url">URL string to request</param>
        /// <returns>the asynchronous task</returns>
        public async Task DeleteAsync(string url, HttpStatusCode expectedStatusCode = HttpStatusCode.NoContent, TimeSpan timeout = default)
        {
            ValidateArguments(url);

            // The response is disposed when the block ends, so its body must be read inside it, as
            // the error path does.
            using (var response = await RequestExecutorAsync(() => _httpClient.DeleteAsync(url, timeout)))
            {
                if (response.StatusCode != expectedStatusCode)
                {
                    // If the error body is not a valid ErrorResponse, this throws an
                    // InvalidOperationException about ErrorResponse instead of reporting the
                    // status mismatch.
                    var errorResponse = DeserializeJsonResponse<ErrorResponse>(response); 

                    throw new InvalidOperationException(
                        Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
                }
            }
        }

        public async Task DeleteAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.NoContent, TimeSpan timeout = default) where T : class
        {
            ValidateArguments(url, value);
            var content = CreateContent(value);
            using (var response = await RequestExecutorAsync(() => _httpClient.DeleteAsync(url, content, timeout)))
            {
                if (response.StatusCode != expectedStatusCode)
                {
                    var errorResponse = DeserializeJsonResponse<ErrorResponse>(response);

                    throw new InvalidOperationException(
                        Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
                }
            }
        }

        public async Task<T> GetAsync<T>(string url, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class
        {
            ValidateArguments(url);

            using (var response = await RequestExecutorAsync(() => _httpClient.GetAsync(url, timeout)))
            {
                // Only the exact expected code counts as success; for example, a 204 when 200 is
                // expected takes the error path.
                if (response.StatusCode == expectedStatusCode)
                {
                    // The body must parse as a DefaultResponse<T> wrapper, and only its Data is
                    // returned, so any other fields of the wrapper are dropped.
                    return DeserializeJsonResponse<DefaultResponse<T>>(response).Data;
                }

                var errorResponse = DeserializeJsonResponse<ErrorResponse>(response);

                throw new InvalidOperationException(
                    Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
            }
        }

        public async Task<T> PatchAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class
        {
            ValidateArguments(url, value);
            var content = CreateContent(value);
            using (var response = await RequestExecutorAsync(() => _httpClient.PatchAsync(url, content, timeout)))
            {
                if (response.StatusCode == expectedStatusCode)
                {
                    return DeserializeJsonResponse<DefaultResponse<T>>(response).Data;
                }

                var errorResponse = DeserializeJsonResponse<ErrorResponse>(response);

                throw new InvalidOperationException(
                    Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
            }
        }

        public async Task<T> PostAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.Created, TimeSpan timeout = default) where T : class
        {
            ValidateArguments(url, value);
            var content = CreateContent(value);
            // POST expects 201 Created by default, so a server replying 200 OK fails unless the
            // caller passes OK.
            using (var response = await RequestExecutorAsync(() => _httpClient.PostAsync(url, content, timeout)))
            {
                if (response.StatusCode == expectedStatusCode)
                {
                    return DeserializeJsonResponse<DefaultResponse<T>>(response).Data;
                }

                var errorResponse = DeserializeJsonResponse<ErrorResponse>(response);

                throw new InvalidOperationException(
                    Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
            }
        }

        public async Task PutAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class
        {
            ValidateArguments(url, value);
            var content = CreateContent(value);
            using (var response = await RequestExecutorAsync(() => _httpClient.PutAsync(url, content, timeout)))
            {
                // PUT checks only the status; the body of a matching response is never read.
                if (response.StatusCode != expectedStatusCode)
                {
                    var errorResponse = DeserializeJsonResponse<ErrorResponse>(response);

                    throw new InvalidOperationException(
                        Messages.HttpError.FormatInvariant(expectedStatusCode, response.StatusCode, response.ReasonPhrase, errorResponse.ErrorMessage));
                }
            }
        }


    }
}
