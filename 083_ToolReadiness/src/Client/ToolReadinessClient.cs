/*
 * Talks to a readiness server's REST API. It builds paths of the form api/{version}/{path},
 * serializes request bodies to JSON, and unpacks responses, usually from the value property of a
 * wrapping object. Calls that start work probe the status endpoint first and throw if it fails
 * twice. Alignment requests keep the last returned id, and polling raises a status event only for
 * results newer than the last one reported. Progress, image and module-complete events are
 * forwarded to a server-sent event handler set, built on the same HttpClient unless one is
 * injected, and Dispose releases both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ToolReadiness.Client.Interfaces;
using ToolReadiness.Client.Interfaces.ServerSentEvents;
using ToolReadiness.Client.JsonPatch;
using ToolReadiness.Client.ExtensionMethods;
using ToolReadiness.Shared.Models;
using ToolReadiness.Shared.Models.Dto;
using ToolReadiness.Shared.Models.ServerSentEvents.Dto;

namespace ToolReadiness.Client
{
    public sealed class ToolReadinessClient : IToolReadinessClient
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Path segment for every v1 call. V2 passes its own segment through the same request
        /// helpers.
        /// </summary>
        internal const string ServerApiVersion = "v1";
        private const string Uri = "http://localhost:8665";

        private const string JsonContentType = "application/json";
        /// <summary>
        /// Id returned by the latest alignment request. It stays -1 until a request is made and is
        /// also -1 after a failed request, because the fallback Alignment carries Id -1.
        /// </summary>
        private int _alignmentId = -1;

        private HttpClient _httpClient;
        /// <summary>
        /// Set at construction, so status results whose last-update time is earlier than client
        /// creation are never reported.
        /// </summary>
        private DateTime _lastReportedDateTime;
        private IServerSentEventHandlers _serverSentEvents;

        public event EventHandler<AlignmentResult> AlignmentStatusChanged;

        public event EventHandler<AlignmentProgressEventDto> AlignmentProgressChanged
        {
            // Subscriptions go straight to the event handler set, which every constructor assigns
            // through InitializeClient.
            add => _serverSentEvents.AlignmentProgressChanged.Add(value);
            remove => _serverSentEvents.AlignmentProgressChanged.Remove(value);
        }

        public event EventHandler<DiagnosticImageEventDto> DiagnosticImageChanged
        {
            add => _serverSentEvents.DiagnosticImageChanged.Add(value);
            remove => _serverSentEvents.DiagnosticImageChanged.Remove(value);
        }

        public event EventHandler<ModuleCompleteEventDto> OnModuleComplete
        {
            add => _serverSentEvents.OnModuleComplete.Add(value);
            remove => _serverSentEvents.OnModuleComplete.Remove(value);
        }

        public ToolReadinessClient() : this(NullLogger.Instance)
        {
        }

        public ToolReadinessClient(ILogger logger) : this(new Uri(Uri), logger)
        {
        }

        public ToolReadinessClient(Uri uri, ILogger logger)
        {
            _logger = logger.OrDefault();

            // Up to ten concurrent connections are allowed, shared by API calls and the event
            // stream that reads through the same HttpClient.
            InitializeClient(uri, new HttpClientHandler {MaxConnectionsPerServer = 10});

            V2 = new ToolReadinesClientV2(this);
        }

        /// <summary>
        /// Takes an externally built message handler and event handler set instead of creating
        /// them.
        /// </summary>
        internal ToolReadinessClient(
            HttpMessageHandler httpMessageHandler,
            Uri baseAddress,
            IServerSentEventHandlers serverSentEvents,
            ILogger logger)
        {
            _logger = logger.OrDefault();
            InitializeClient(baseAddress, httpMessageHandler, serverSentEvents);

            V2 = new ToolReadinesClientV2(this);
        }

        private void InitializeClient(Uri uri, HttpMessageHandler httpMessageHandler,
            IServerSentEventHandlers eventHandlers = null)
        {
            // Per-request limits come from DefaultHttpTimeout tokens instead of a client-wide
            // timeout.
            _httpClient = new HttpClient(httpMessageHandler)
            {
                BaseAddress = uri,
                Timeout = Timeout.InfiniteTimeSpan
            };

            _lastReportedDateTime = DateTime.Now;

            // Without injected handlers, builds a listener that reads the event stream through
            // this HttpClient, a binder over the listener, and the handler set over the binder.
            if (eventHandlers == null)
            {
                var serverSentEventListener =
                    new ServerSentEvents.ServerSentEventListener(_logger, new HttpClientStreamReader(_httpClient));

                var serverSentEventBinder =
                    new ServerSentEvents.ServerSentEventBinder(serverSentEventListener);

                _serverSentEvents =
                    new ServerSentEvents.ServerSentEventHandlers(serverSentEventBinder);
            }
            else
            {
                _serverSentEvents = eventHandlers;
            }
        }

        public async Task<Alignment> GetAlignmentByIdAsync(int id)
        {
            var response = await GetApiAsync($"Alignments/{id}", ServerApiVersion);

            // A non-success status returns the default value rather than throwing.
            return await CreateResponse<Alignment>(response, isContentObjectResult: true);
        }

        public async Task<ActiveManualAlignmentDto> GetActiveManualAlignment()
        {
            var response = await GetApiAsync("ManualAlignment/Active", ServerApiVersion);

            // A 404 means no manual alignment is active, so it is reported as Active false rather
            // than as an error.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return new ActiveManualAlignmentDto {Active = false};
            }

            return await CreateResponse<ActiveManualAlignmentDto>(response, isContentObjectResult: true);
        }

        public async Task<List<Alignment>> GetAllAlignmentsAsync()
        {
            var response = await GetApiAsync("Alignments", ServerApiVersion);

            // A failed request yields an empty list rather than null.
            return await CreateResponse<List<Alignment>>(response, responseIfBadRequest: new List<Alignment>(),
                isContentObjectResult: true);
        }

        public async Task<string> GetSystemType()
        {
            var response = await GetApiAsync("System/Type", ServerApiVersion);
            await ThrowIfBadRequest(response);
            // The system type is read from the bare body, not from a value wrapper.
            return JsonConvert.DeserializeObject<SystemTypeDto>(await response.Content.ReadAsStringAsync()).SystemType;
        }

        public async Task<int> RequestNewAlignmentAsync(string applicationName)
        {
            return await RequestNewAlignmentAsync(applicationName, new InputParameters(), 0);
        }

        public async Task<int> RequestNewAlignmentAsync(string applicationName, InputParameters inputParameters,
            int referenceAlignmentId = 0)
        {
            // Throws ToolReadinessClientException if the status probe fails twice.
            await CheckServerStatus();

            var alignment = new Alignment
            {
                ApplicationName = applicationName,
                ReferenceId = referenceAlignmentId,
                InputParameters = inputParameters
            };

            StringContent content = SerializeContent(alignment);
            var response = await PostApiAsync("Alignments", content, ServerApiVersion);
            // The type comes from the fallback. On a failed status, the fallback Id -1 is stored
            // and returned instead of throwing.
            var alignmentData = await CreateResponse(response, responseIfBadRequest: new Alignment {Id = -1});
            _alignmentId = alignmentData.Id;
            return _alignmentId;
        }

        public async Task<int> RequestCustomSequenceAlignmentAsync(string applicationName,
            InputParameters inputParameters,
            List<(string useCase, List<string> modules)> useCases)
        {
            await CheckServerStatus();

            // Needs at least one use case with a module. For example, [("A", []), ("B", ["M"])]
            // passes because of B, while null or [("A", [])] throws.
            if (useCases == null || !useCases.Any(useCase => useCase.modules?.Count > 0))
                throw new ArgumentException("You have to request at least one use case and module.", nameof(useCases));

            var alignmentRequestUseCases = useCases.Select(item =>
                    new AlignmentRequestUseCase
                    {
                        UseCaseName = item.useCase,
                        Modules = item.modules.Select(module => new AlignmentRequestModule {ModuleName = module})
                            .ToList()
                    })
                .ToList();

            var customSequenceAlignmentRequest = new CustomSequenceAlignmentRequest
            {
                ApplicationName = applicationName,
                InputParameters = inputParameters,
                UseCases = alignmentRequestUseCases
            };

            StringContent content =
                SerializeContent(customSequenceAlignmentRequest);

            var response = await PostApiAsync("Alignments/RunCustomSequenceAlignment", content, ServerApiVersion);
            var alignmentData = await CreateResponse(response, responseIfBadRequest: new Alignment {Id = -1});
            _alignmentId = alignmentData.Id;
            return _alignmentId;
        }

        public async Task<AlignmentExecutionStatus> GetAlignmentStatusByIdAsync(int id)
        {
            // A null result from a failed request becomes an exception rather than a status.
            var result = await GetAlignmentResultByIdAsync(id);

            if (result != null)
            {
                return result.AlignmentStatus;
            }

            throw new ToolReadinessClientException($"AlignmentResult cannot be null (alignment id: {id})");
        }

        public async Task<HistoricalDataResult> GetHistoricalDataAsync(string applicationName,
            InputParameters inputParameters)
        {
            await CheckServerStatus();

            var alignment = new Alignment
            {
                ApplicationName = applicationName,
                InputParameters = inputParameters
            };

            StringContent content = SerializeContent(alignment);

            var response = await PostApiAsync("HistoricalData", content, ServerApiVersion);

            // Unlike most calls here, a failed status throws with the raw response body as the
            // message.
            return await CreateResponse<HistoricalDataResult>(response, throwExceptionIfBadRequest: true,
                isContentObjectResult: true);
        }

        public async Task<bool> StartManualAlignmentAsync(string useCaseName, string moduleName,
            InputParameters inputParameters)
        {
            await CheckServerStatus();

            StringContent content =
                CreateManualAlignmentRequestContent(useCaseName, moduleName, inputParameters);

            var response = await PostApiAsync("ManualAlignment/Start", content, ServerApiVersion);
            // Any failure throws, so the method only ever returns true.
            await ThrowIfBadRequest(response);

            return true;
        }

        public async Task<bool> EndManualAlignmentAsync()
        {
            // Sends no body. A failed status throws with the response text.
            var response = await PostApiAsync("ManualAlignment/End", null, ServerApiVersion);
            await ThrowIfBadRequest(response);

            return true;
        }

        /// <summary>
        /// Polls every 3 seconds until a result exists and reports ended, raising
        /// AlignmentStatusChanged for newer results on each poll. There is no limit on attempts, so
        /// a result that never ends, or a status that keeps failing and yields null, keeps the loop
        /// running.
        /// </summary>
        public async Task<AlignmentExecutionStatus> WaitForAlignmentCompletionAsync(int id)
        {
            bool finished;
            AlignmentResult currentResult;
            do
            {
                currentResult = await GetAlignmentResultByIdAsync(id);
                OnAlignmentStatusChanged(currentResult);

                finished = currentResult != null && currentResult.IsEnded();

                if (!finished)
                {
                    await Task.Delay(TimeSpan.FromSeconds(3));
                }
            } while (!finished);

            // The loop exits only when currentResult is non-null.
            return currentResult.AlignmentStatus;
        }

        public async Task<bool> IsServerAvailable()
        {
            // Any exception, including the 100-second request cancellation, is logged and reported
            // as false.
            try
            {
                var response = await GetApiAsync("version", ServerApiVersion);

                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                _logger?.LogError(
                    "An unknown error occurred while checking the Tool Readiness server availability. Check if Tool Readiness server is up and running.",
                    ex);
                return false;
            }
        }

        public async Task<string> GetServerVersionAsync()
        {
            try
            {
                var response = await GetApiAsync("version", ServerApiVersion);
                // Returns the body even for a non-success status. Only an exception yields an
                // empty string.
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                _logger?.LogError(
                    "An unknown error occurred while getting the Tool Readiness server version. Check if Tool Readiness server is up and running.",
                    ex);
                return string.Empty;
            }
        }

        public async Task<bool> CanAlignmentRun(string applicationName, InputParameters inputParameters)
        {
            await CheckServerStatus();

            var alignment = new Alignment
            {
                ApplicationName = applicationName,
                InputParameters = inputParameters
            };

            StringContent content = SerializeContent(alignment);

            var response = await PostApiAsync("Alignments/CanRun", content, ServerApiVersion);

            // Short-circuits on failure, so the body is parsed only after success. It must be an
            // object whose value property is a boolean.
            return response.IsSuccessStatusCode &&
                   (await GetChildOfActionResultValueAsync(response)).Value<bool>();
        }

        public async Task<bool> CancelAlignmentAsync()
        {
            try
            {
                // Sends no body. Exceptions are logged and reported as false.
                var response = await PostApiAsync("Alignments/CancelAlignment", null, ServerApiVersion);

                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                _logger?.LogError("An unknown error occurred while canceling the alignment", ex);
                return false;
            }
        }

        public async Task<HolePosition> IsHolePositionRequired()
        {
            try
            {
                var response = await GetApiAsync("Alignments/IsHolePositionRequired", ServerApiVersion);

                // A non-success status is not an exception here and returns the default value.
                // Parse errors, such as a missing value property, fall back to not required.
                return await CreateResponse<HolePosition>(response, isContentObjectResult: true);
            }
            catch (Exception ex)
            {
                _logger?.LogError("An unknown error occurred while checking if the Hole Position is required.", ex);
                return new HolePosition {Required = false};
            }
        }

        public async Task<bool> SetConnectionSettingsAsync(ConnectionSettings connectionSettings)
        {
            var response = await PostApiAsync("Settings/ConnectionSettings",
                SerializeContent(connectionSettings),
                ServerApiVersion);

            // Failure throws with the body text, so the method only ever returns true.
            await ThrowIfBadRequest(response);

            return true;
        }

        public async Task<AlignmentLookAheadDto> AlignmentLookAheadHours()
        {
            var response = await GetApiAsync("Settings/AlignmentLookAheadHours", ServerApiVersion);

            // Read from the bare body, not from a value wrapper.
            return await CreateResponse<AlignmentLookAheadDto>(response, isContentObjectResult: false);
        }

        public async Task<AlignmentResult> GetAlignmentResultByIdAsync(int id)
        {
            var response = await GetApiAsync($"AlignmentsResult/{id}", ServerApiVersion);

            // Returns the default value on a failed status. GetAlignmentStatusByIdAsync then
            // throws, and WaitForAlignmentCompletionAsync keeps polling.
            return await CreateResponse<AlignmentResult>(response, isContentObjectResult: true);
        }

        public async Task<List<AlignmentResult>> GetAllAlignmentResultsAsync()
        {
            var response = await GetApiAsync("AlignmentsResult", ServerApiVersion);

            return await CreateResponse<List<AlignmentResult>>(response,
                responseIfBadRequest: new List<AlignmentResult>(), isContentObjectResult: true);
        }

        public async Task SetGlobalAlignmentSettings(IJsonPatchDocument<InputParameters> jsonPatchDocument)
        {
            // The patch document's own JSON is sent as the PUT body.
            var updateGlobalAlignmentSettingsResponse = await PutApiAsync("Alignments/Settings",
                JsonToStringContent(jsonPatchDocument.ToJson()), ServerApiVersion);

            await ThrowIfBadRequest(updateGlobalAlignmentSettingsResponse);
        }

        public async Task<IJsonPatchDocument<InputParameters>> GetGlobalAlignmentSettings()
        {
            var getGlobalAlignmentSettingsResponse = await GetApiAsync("Alignments/Settings", ServerApiVersion);
            // The body is parsed as a patch document whatever the status code.
            return JsonPatchDocument<InputParameters>.FromJson(
                await getGlobalAlignmentSettingsResponse.Content.ReadAsStringAsync());
        }

        public async Task<AlignmentEstimationResult> GetEstimatedAlignmentDurationAsync(string applicationName,
            InputParameters inputParameters)
        {
            await CheckServerStatus();

            
            var alignment = new Alignment
            {
                ApplicationName = applicationName,
                InputParameters = inputParameters
            };

            StringContent content = SerializeContent(alignment);

            var postApiAsyncResult =
                await PostApiAsync("Alignments/EstimatedDuration", content, ServerApiVersion);

            // Read from the bare body, not from a value wrapper.
            return await CreateResponse<AlignmentEstimationResult>(postApiAsyncResult, isContentObjectResult: false);
        }

        /// <summary>
        /// Version-2 module endpoints that share this client's HttpClient and helpers.
        /// </summary>
        public IToolReadinesClientV2 V2 { get; }

        public void Dispose()
        {
            // Event handling is disposed before the HttpClient it reads through.
            _serverSentEvents.Dispose();

            _httpClient?.Dispose();
        }

        /// <summary>
        /// Item1 is true only when the status body's value is true and the status code is a
        /// success. Item2 holds any thrown exception, otherwise null. The body is parsed before the
        /// status code is tested, so a body without a boolean value throws and gives false.
        /// </summary>
        internal async Task<Tuple<bool, Exception>> IsServerStatusOk()
        {
            try
            {
                var statusSuccessResponse = await GetApiAsync("status", ServerApiVersion);

                return Tuple.Create<bool, Exception>(
                    (await GetChildOfActionResultValueAsync(statusSuccessResponse)).ToObject<bool>() &&
                    statusSuccessResponse.IsSuccessStatusCode, null);
            }
            catch (Exception ex)
            {
                _logger?.LogError("An unknown error occurred while checking the server status", ex);
                return Tuple.Create<bool, Exception>(false, ex);
            }
        }

        private async Task CheckServerStatus()
        {
            var connectionCheck = await IsServerStatusOk();

            if (connectionCheck.Item1)
            {
                return;
            }

            var message = new StringBuilder(
                "ToolReadiness TEM service lost connection with TEM Platform server. Trying to reconnect.");

            // A second probe follows the first failure, and only a second failure throws, with
            // both sentences in the message. The first sentence is not logged or thrown on its
            // own.
            if (!(await IsServerStatusOk()).Item1)
            {
                message.AppendLine().Append(
                    "Reconnect failed. Please try to restart ToolReadiness TEM Service manually or contact support.");
                throw new ToolReadinessClientException(message.ToString());
            }
        }

        /// <summary>
        /// Paths are relative. For example, uri "Alignments" with version v1 becomes
        /// api/v1/Alignments under the base address.
        /// </summary>
        private async Task<HttpResponseMessage> PostApiAsync(string uri, StringContent content,
            string serverApiVersion = ServerApiVersion)
        {
            return await _httpClient.PostAsync($"api/{serverApiVersion}/{uri}", content,
                DefaultHttpTimeout());
        }

        internal async Task<HttpResponseMessage> PutApiAsync(string uri, StringContent content,
            string serverApiVersion = ServerApiVersion)
        {
            return await _httpClient.PutAsync($"api/{serverApiVersion}/{uri}", content,
                DefaultHttpTimeout());
        }

        /// <summary>
        /// The exception message is the raw response body, unlike the V2 helper, which parses a
        /// JSON error object.
        /// </summary>
        internal static async Task ThrowIfBadRequest(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                var error = await response.Content.ReadAsStringAsync();
                throw new ToolReadinessClientException(error);
            }
        }

        private static StringContent CreateManualAlignmentRequestContent(string useCaseName, string moduleName,
            InputParameters inputParameters)
        {
            var manualAlignmentRequest = new ManualAlignmentRequest
            {
                UseCaseName = useCaseName,
                ModuleName = moduleName,
                InputParameters = inputParameters
            };

            return SerializeContent(manualAlignmentRequest);
        }

        internal static StringContent SerializeContent(object request)
        {
            var jsonString = JsonConvert.SerializeObject(request);
            return JsonToStringContent(jsonString);
        }

        private static StringContent JsonToStringContent(string json)
        {
            return new StringContent(json,
                Encoding.UTF8,
                JsonContentType);
        }

        internal async Task<HttpResponseMessage> GetApiAsync(string uri, string serverApiVersion = ServerApiVersion)
        {
            return await _httpClient.GetAsync($"api/{serverApiVersion}/{uri}", DefaultHttpTimeout());
        }

        /// <summary>
        /// Each call creates a new source that cancels after 100 seconds, so every request gets its
        /// own 100-second limit from when it starts. Expiry surfaces as a TaskCanceledException
        /// from the request.
        /// </summary>
        private static CancellationToken DefaultHttpTimeout()
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(100));

            return cancellationTokenSource.Token;
        }

        /// <summary>
        /// On success, extracts the payload and deserializes it into T, ignoring unknown members.
        /// On failure, returns responseIfBadRequest, or first throws with the body text when
        /// throwExceptionIfBadRequest is set. Only array types are parsed as a top-level JSON
        /// array; List&lt;T&gt; takes the object path, so with isContentObjectResult true the body
        /// must look like {"value": [...]}.
        /// </summary>
        internal static async Task<T> CreateResponse<T>(HttpResponseMessage response,
            bool throwExceptionIfBadRequest = false, T responseIfBadRequest = default(T),
            bool isContentObjectResult = true)
        {
            if (response.IsSuccessStatusCode)
            {
                string child;
                if (typeof(T).IsArray)
                {
                    child = (await GetChildOfActionResultArrayValueAsync(response)).ToString();
                }
                else
                {
                    child = (await GetChildOfActionResultValueAsync(response, isContentObjectResult)).ToString();
                }

                return JsonConvert.DeserializeObject<T>(child, new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                });
            }

            if (throwExceptionIfBadRequest)
            {
                await ThrowIfBadRequest(response);
            }

            return responseIfBadRequest;
        }

        private static async Task<JToken> GetChildOfActionResultArrayValueAsync(HttpResponseMessage response)
        {
            var content = await response.Content.ReadAsStringAsync();
            var actionResultValue = JArray.Parse(content);

            if (actionResultValue == null)
            {
                throw new ToolReadinessClientException($"Could not parse 'value' root from the object {content}");
            }

            return actionResultValue;
        }

        private static async Task<JToken> GetChildOfActionResultValueAsync(HttpResponseMessage response,
            bool isContentObjectResult = true)
        {
            var content = await response.Content.ReadAsStringAsync();
            // The body must be a JSON object. With isContentObjectResult true, its value property
            // is the payload, so {"value": true} yields true; a missing value property throws
            // ToolReadinessClientException.
            JToken actionResultValue = JObject.Parse(content);

            if (isContentObjectResult)
            {
                actionResultValue = actionResultValue["value"];
            }

            if (actionResultValue == null)
            {
                throw new ToolReadinessClientException($"Could not parse 'value' root from the object {content}");
            }

            return actionResultValue;
        }

        private void OnAlignmentStatusChanged(AlignmentResult result)
        {
            // Raises the event only when the last-update time parses and is later than the last
            // one reported. For example, with 14:07:09.000 recorded, a result at 14:07:09.123 is
            // raised and stored, and a repeat poll of that result is not. An unparsable time is
            // skipped silently.
            if (result == null || AlignmentStatusChanged == null)
                return;

            // Format must match exactly, e.g. "05/03/2024 14:07:09.123"; the invariant culture keeps
            // the separators independent of the current culture.
            if (DateTime.TryParseExact(result.LastUpdateTime, "dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out var lastUpdateTime))
            {
                if (lastUpdateTime > _lastReportedDateTime)
                {
                    _lastReportedDateTime = lastUpdateTime;
                    AlignmentStatusChanged?.Invoke(this, result);
                }
            }
        }
    }
}
