/*
 * Wraps every service discovery endpoint as four methods: a blocking call, an awaitable call, and
 * a With-HTTP-info form of each that returns the whole ApiResponse instead of only its Data. All
 * four end in the private SendAsync, which sends through one shared ApiClient with the current
 * Configuration. SendAsync then lets ExceptionFactory turn the answer into an exception. E escapes
 * path segments and Q builds query pairs. The blocking forms wait on the asynchronous one with no
 * cancellation. Deployment operations use paths under /deployments and run operations paths under
 * /runs.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery.Api
{
    /// <summary>
    /// The client of the service discovery's REST API. Each operation has a blocking and an
    /// asynchronous form, each with or without the HTTP details of the answer; a failed answer is
    /// turned into an exception by <see cref="ExceptionFactory"/>.
    /// </summary>
    public class ServiceDiscoveryApi : IServiceDiscovery
    {
        /// <summary>
        /// One client per instance, shared by every operation; it is handed the Configuration on
        /// each call, not at construction.
        /// </summary>
        private readonly ApiClient apiClient = new ApiClient();

        /// <summary>
        /// The base path is not checked here; it goes into the new Configuration unchanged.
        /// </summary>
        public ServiceDiscoveryApi(string basePath)
        {
            Configuration = new Configuration(basePath);
            // Client.Configuration names the type, because inside this class the bare name
            // Configuration means the property.
            ExceptionFactory = Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Public setter: a caller may swap in another readable configuration, for example one with
        /// a different base path, and every later request uses it.
        /// </summary>
        public IReadableConfiguration Configuration { get; set; }

        /// <summary>
        /// Called with the operation name and the response after every request. A non-null result
        /// is thrown; null lets the response through.
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// Reads from the current Configuration, which may no longer be the one the constructor
        /// built.
        /// </summary>
        public string GetBasePath() => Configuration.BasePath;

        /// <summary>
        /// The blocking void forms discard the response. A failure still surfaces, because the
        /// exception is thrown inside SendAsync.
        /// </summary>
        public void CheckHealth() => CheckHealthWithHttpInfo();
        /// <summary>
        /// The asynchronous void forms await the With-HTTP-info form and drop its result.
        /// </summary>
        public async Task CheckHealthAsync(CancellationToken cancellationToken = default(CancellationToken)) => await CheckHealthWithHttpInfoAsync(cancellationToken);
        /// <summary>
        /// Every blocking form runs the asynchronous form with CancellationToken.None and waits
        /// with GetAwaiter().GetResult(). That rethrows the original exception instead of wrapping
        /// it in an AggregateException, as Task.Result would.
        /// </summary>
        public ApiResponse<object> CheckHealthWithHttpInfo() => CheckHealthWithHttpInfoAsync(CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /health with no query, body or timeout. The result type is object, and CheckHealth
        /// and CheckHealthAsync ignore it.
        /// </summary>
        public Task<ApiResponse<object>> CheckHealthWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(CheckHealth), HttpMethod.Get, "/health", null, null, null, cancellationToken);

        public void DeployProduct(string deploymentId, InstalledProductData installedProductData) => DeployProductWithHttpInfo(deploymentId, installedProductData);
        /// <summary>
        /// The asynchronous forms pass the caller's token through to ApiClient; the blocking forms
        /// give it no token to cancel.
        /// </summary>
        public async Task DeployProductAsync(string deploymentId, InstalledProductData installedProductData, CancellationToken cancellationToken = default(CancellationToken)) => await DeployProductWithHttpInfoAsync(deploymentId, installedProductData, cancellationToken);
        public ApiResponse<object> DeployProductWithHttpInfo(string deploymentId, InstalledProductData installedProductData) => DeployProductWithHttpInfoAsync(deploymentId, installedProductData, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT /deployments/{deploymentId} with the product data as the body. The same path answers
        /// GET (GetInstalledProductByDeploymentId) and DELETE
        /// (RemoveInstalledProductByDeploymentId); the HTTP method selects the action. A null id
        /// escapes to an empty segment, giving "/deployments/".
        /// </summary>
        public Task<ApiResponse<object>> DeployProductWithHttpInfoAsync(string deploymentId, InstalledProductData installedProductData, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(DeployProduct), HttpMethod.Put, $"/deployments/{E(deploymentId)}", null, installedProductData, null, cancellationToken);

        /// <summary>
        /// The plain forms return only the Data of the response.
        /// </summary>
        public System.Collections.Generic.List<InstalledProductData> GetDeployedProducts(string machineId = null) => GetDeployedProductsWithHttpInfo(machineId).Data;
        /// <summary>
        /// Awaits the With-HTTP-info form before taking Data, so an exception from ExceptionFactory
        /// is thrown before Data is read.
        /// </summary>
        public async Task<System.Collections.Generic.List<InstalledProductData>> GetDeployedProductsAsync(string machineId = null, CancellationToken cancellationToken = default(CancellationToken)) => (await GetDeployedProductsWithHttpInfoAsync(machineId, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<InstalledProductData>> GetDeployedProductsWithHttpInfo(string machineId = null) => GetDeployedProductsWithHttpInfoAsync(machineId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /deployments with one machineId query pair. The pair is built even when machineId is
        /// null, and ApiClient receives it as is.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<InstalledProductData>>> GetDeployedProductsWithHttpInfoAsync(string machineId = null, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<InstalledProductData>>(nameof(GetDeployedProducts), HttpMethod.Get, "/deployments", new[] { Q("machineId", machineId) }, null, null, cancellationToken);

        public StringValue GetDeploymentId(string runId) => GetDeploymentIdWithHttpInfo(runId).Data;
        public async Task<StringValue> GetDeploymentIdAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetDeploymentIdWithHttpInfoAsync(runId, cancellationToken)).Data;
        public ApiResponse<StringValue> GetDeploymentIdWithHttpInfo(string runId) => GetDeploymentIdWithHttpInfoAsync(runId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs/{runId}/deployment-id, returned as a StringValue. The run id is escaped, so
        /// "run 1" is sent as "run%201".
        /// </summary>
        public Task<ApiResponse<StringValue>> GetDeploymentIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<StringValue>(nameof(GetDeploymentId), HttpMethod.Get, $"/runs/{E(runId)}/deployment-id", null, null, null, cancellationToken);

        /// <summary>
        /// includeServiceData defaults to null, which leaves the query value null.
        /// </summary>
        public InstalledProductData GetInstalledProductByDeploymentId(string deploymentId, bool? includeServiceData = null) => GetInstalledProductByDeploymentIdWithHttpInfo(deploymentId, includeServiceData).Data;
        public async Task<InstalledProductData> GetInstalledProductByDeploymentIdAsync(string deploymentId, bool? includeServiceData = null, CancellationToken cancellationToken = default(CancellationToken)) => (await GetInstalledProductByDeploymentIdWithHttpInfoAsync(deploymentId, includeServiceData, cancellationToken)).Data;
        public ApiResponse<InstalledProductData> GetInstalledProductByDeploymentIdWithHttpInfo(string deploymentId, bool? includeServiceData = null) => GetInstalledProductByDeploymentIdWithHttpInfoAsync(deploymentId, includeServiceData, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// includeServiceData goes into the query as bool.ToString(), "True" or "False".
        /// GetInstalledProductByDeploymentId("d1", true) therefore asks GET /deployments/d1 with
        /// the pair includeServiceData=True. This is the path DeployProduct writes with PUT.
        /// </summary>
        public Task<ApiResponse<InstalledProductData>> GetInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, bool? includeServiceData = null, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<InstalledProductData>(nameof(GetInstalledProductByDeploymentId), HttpMethod.Get, $"/deployments/{E(deploymentId)}", new[] { Q("includeServiceData", includeServiceData?.ToString()) }, null, null, cancellationToken);

        public InstalledServiceData GetInstalledServiceData(string deploymentId, string serviceName) => GetInstalledServiceDataWithHttpInfo(deploymentId, serviceName).Data;
        public async Task<InstalledServiceData> GetInstalledServiceDataAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetInstalledServiceDataWithHttpInfoAsync(deploymentId, serviceName, cancellationToken)).Data;
        public ApiResponse<InstalledServiceData> GetInstalledServiceDataWithHttpInfo(string deploymentId, string serviceName) => GetInstalledServiceDataWithHttpInfoAsync(deploymentId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /deployments/{deploymentId}/services/{serviceName}. Each segment is escaped
        /// separately, so a service name "a/b" is sent as "a%2Fb" and cannot add a path level.
        /// </summary>
        public Task<ApiResponse<InstalledServiceData>> GetInstalledServiceDataWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<InstalledServiceData>(nameof(GetInstalledServiceData), HttpMethod.Get, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}", null, null, null, cancellationToken);

        public StringValue GetNewRunId() => GetNewRunIdWithHttpInfo().Data;
        public async Task<StringValue> GetNewRunIdAsync(CancellationToken cancellationToken = default(CancellationToken)) => (await GetNewRunIdWithHttpInfoAsync(cancellationToken)).Data;
        public ApiResponse<StringValue> GetNewRunIdWithHttpInfo() => GetNewRunIdWithHttpInfoAsync(CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs/new-id with no arguments; the new id comes back as a StringValue.
        /// </summary>
        public Task<ApiResponse<StringValue>> GetNewRunIdWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<StringValue>(nameof(GetNewRunId), HttpMethod.Get, "/runs/new-id", null, null, null, cancellationToken);

        public RunningProductData GetRunningProduct(string runId, bool? includeServiceData = null) => GetRunningProductWithHttpInfo(runId, includeServiceData).Data;
        public async Task<RunningProductData> GetRunningProductAsync(string runId, bool? includeServiceData = null, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRunningProductWithHttpInfoAsync(runId, includeServiceData, cancellationToken)).Data;
        public ApiResponse<RunningProductData> GetRunningProductWithHttpInfo(string runId, bool? includeServiceData = null) => GetRunningProductWithHttpInfoAsync(runId, includeServiceData, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs/{runId} with the same optional includeServiceData query as
        /// GetInstalledProductByDeploymentId. DELETE on this path is RemoveRecordsByRunId.
        /// </summary>
        public Task<ApiResponse<RunningProductData>> GetRunningProductWithHttpInfoAsync(string runId, bool? includeServiceData = null, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<RunningProductData>(nameof(GetRunningProduct), HttpMethod.Get, $"/runs/{E(runId)}", new[] { Q("includeServiceData", includeServiceData?.ToString()) }, null, null, cancellationToken);

        /// <summary>
        /// Both filters default to null, so a call with no arguments asks for /runs with both pairs
        /// null.
        /// </summary>
        public System.Collections.Generic.List<RunningProductData> GetRunningProducts(string machineId = null, string deploymentId = null) => GetRunningProductsWithHttpInfo(machineId, deploymentId).Data;
        public async Task<System.Collections.Generic.List<RunningProductData>> GetRunningProductsAsync(string machineId = null, string deploymentId = null, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRunningProductsWithHttpInfoAsync(machineId, deploymentId, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<RunningProductData>> GetRunningProductsWithHttpInfo(string machineId = null, string deploymentId = null) => GetRunningProductsWithHttpInfoAsync(machineId, deploymentId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs with two optional filters as query pairs, machineId then deploymentId;
        /// GetRunningProducts("m1") sends machineId "m1" and deploymentId null. POST on the same
        /// path is InitializeRunningProduct.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<RunningProductData>>> GetRunningProductsWithHttpInfoAsync(string machineId = null, string deploymentId = null, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<RunningProductData>>(nameof(GetRunningProducts), HttpMethod.Get, "/runs", new[] { Q("machineId", machineId), Q("deploymentId", deploymentId) }, null, null, cancellationToken);

        public RunningServiceData GetRunningServiceData(string runId, string serviceName) => GetRunningServiceDataWithHttpInfo(runId, serviceName).Data;
        public async Task<RunningServiceData> GetRunningServiceDataAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetRunningServiceDataWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<RunningServiceData> GetRunningServiceDataWithHttpInfo(string runId, string serviceName) => GetRunningServiceDataWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs/{runId}/services/{serviceName}; PUT on the same path is
        /// InitializeRunningService.
        /// </summary>
        public Task<ApiResponse<RunningServiceData>> GetRunningServiceDataWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<RunningServiceData>(nameof(GetRunningServiceData), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}", null, null, null, cancellationToken);

        public System.Collections.Generic.List<Address> GetServiceAddresses(string runId, string serviceName) => GetServiceAddressesWithHttpInfo(runId, serviceName).Data;
        public async Task<System.Collections.Generic.List<Address>> GetServiceAddressesAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceAddressesWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<Address>> GetServiceAddressesWithHttpInfo(string runId, string serviceName) => GetServiceAddressesWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the addresses under the run's service, as a list of Address.
        /// GetServiceBindingAddresses differs only in the last segment.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<Address>>> GetServiceAddressesWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<Address>>(nameof(GetServiceAddresses), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/addresses", null, null, null, cancellationToken);

        public System.Collections.Generic.List<Address> GetServiceBindingAddresses(string runId, string serviceName) => GetServiceBindingAddressesWithHttpInfo(runId, serviceName).Data;
        public async Task<System.Collections.Generic.List<Address>> GetServiceBindingAddressesAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceBindingAddressesWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<Address>> GetServiceBindingAddressesWithHttpInfo(string runId, string serviceName) => GetServiceBindingAddressesWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// Same shape as GetServiceAddresses, with the binding-addresses segment.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<Address>>> GetServiceBindingAddressesWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<Address>>(nameof(GetServiceBindingAddresses), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/binding-addresses", null, null, null, cancellationToken);

        public StringValue GetServiceConfiguration(string deploymentId, string serviceName) => GetServiceConfigurationWithHttpInfo(deploymentId, serviceName).Data;
        public async Task<StringValue> GetServiceConfigurationAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceConfigurationWithHttpInfoAsync(deploymentId, serviceName, cancellationToken)).Data;
        public ApiResponse<StringValue> GetServiceConfigurationWithHttpInfo(string deploymentId, string serviceName) => GetServiceConfigurationWithHttpInfoAsync(deploymentId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /deployments/{deploymentId}/services/{serviceName}/configuration, addressed by
        /// deployment id, not run id. SetServiceConfiguration PUTs the same path.
        /// </summary>
        public Task<ApiResponse<StringValue>> GetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<StringValue>(nameof(GetServiceConfiguration), HttpMethod.Get, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}/configuration", null, null, null, cancellationToken);

        public IntegerValue GetServiceHeartbeatPeriod(string runId, string serviceName) => GetServiceHeartbeatPeriodWithHttpInfo(runId, serviceName).Data;
        public async Task<IntegerValue> GetServiceHeartbeatPeriodAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceHeartbeatPeriodWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<IntegerValue> GetServiceHeartbeatPeriodWithHttpInfo(string runId, string serviceName) => GetServiceHeartbeatPeriodWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the heartbeat period under the run's service, as an IntegerValue.
        /// SetServiceHeartbeatPeriod PUTs the same path, and SignalHeartbeat POSTs to the sibling
        /// heartbeat segment.
        /// </summary>
        public Task<ApiResponse<IntegerValue>> GetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<IntegerValue>(nameof(GetServiceHeartbeatPeriod), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/heartbeat-period", null, null, null, cancellationToken);

        public KubernetesParameters GetServiceKubernetesParameters(string deploymentId, string serviceName) => GetServiceKubernetesParametersWithHttpInfo(deploymentId, serviceName).Data;
        public async Task<KubernetesParameters> GetServiceKubernetesParametersAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceKubernetesParametersWithHttpInfoAsync(deploymentId, serviceName, cancellationToken)).Data;
        public ApiResponse<KubernetesParameters> GetServiceKubernetesParametersWithHttpInfo(string deploymentId, string serviceName) => GetServiceKubernetesParametersWithHttpInfoAsync(deploymentId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the Kubernetes parameters under the deployment's service;
        /// SetServiceKubernetesParameters PUTs the same path.
        /// </summary>
        public Task<ApiResponse<KubernetesParameters>> GetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<KubernetesParameters>(nameof(GetServiceKubernetesParameters), HttpMethod.Get, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}/kubernetes-parameters", null, null, null, cancellationToken);

        public LoggerData GetServiceLoggerData(string deploymentId, string serviceName) => GetServiceLoggerDataWithHttpInfo(deploymentId, serviceName).Data;
        public async Task<LoggerData> GetServiceLoggerDataAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceLoggerDataWithHttpInfoAsync(deploymentId, serviceName, cancellationToken)).Data;
        public ApiResponse<LoggerData> GetServiceLoggerDataWithHttpInfo(string deploymentId, string serviceName) => GetServiceLoggerDataWithHttpInfoAsync(deploymentId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /deployments/{deploymentId}/services/{serviceName}/logger, returning LoggerData; no
        /// operation in this class writes this path.
        /// </summary>
        public Task<ApiResponse<LoggerData>> GetServiceLoggerDataWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<LoggerData>(nameof(GetServiceLoggerData), HttpMethod.Get, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}/logger", null, null, null, cancellationToken);

        public System.Collections.Generic.List<string> GetServiceNamesForDeploymentId(string deploymentId) => GetServiceNamesForDeploymentIdWithHttpInfo(deploymentId).Data;
        public async Task<System.Collections.Generic.List<string>> GetServiceNamesForDeploymentIdAsync(string deploymentId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceNamesForDeploymentIdWithHttpInfoAsync(deploymentId, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<string>> GetServiceNamesForDeploymentIdWithHttpInfo(string deploymentId) => GetServiceNamesForDeploymentIdWithHttpInfoAsync(deploymentId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /deployments/{deploymentId}/services lists the service names of a deployment.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<string>>> GetServiceNamesForDeploymentIdWithHttpInfoAsync(string deploymentId, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<string>>(nameof(GetServiceNamesForDeploymentId), HttpMethod.Get, $"/deployments/{E(deploymentId)}/services", null, null, null, cancellationToken);

        public System.Collections.Generic.List<string> GetServiceNamesForRunId(string runId) => GetServiceNamesForRunIdWithHttpInfo(runId).Data;
        public async Task<System.Collections.Generic.List<string>> GetServiceNamesForRunIdAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceNamesForRunIdWithHttpInfoAsync(runId, cancellationToken)).Data;
        public ApiResponse<System.Collections.Generic.List<string>> GetServiceNamesForRunIdWithHttpInfo(string runId) => GetServiceNamesForRunIdWithHttpInfoAsync(runId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /runs/{runId}/services, the run-side twin of GetServiceNamesForDeploymentId.
        /// </summary>
        public Task<ApiResponse<System.Collections.Generic.List<string>>> GetServiceNamesForRunIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<System.Collections.Generic.List<string>>(nameof(GetServiceNamesForRunId), HttpMethod.Get, $"/runs/{E(runId)}/services", null, null, null, cancellationToken);

        /// <summary>
        /// The blocking form takes timeout last, after the statuses. The asynchronous forms take
        /// the cancellation token before timeout, so positional calls differ between the two.
        /// </summary>
        public ServiceState GetServiceStatus(string runId, string serviceName, string awaitedStatus = null, System.Collections.Generic.List<string> awaitedStatuses = null, int? timeout = null) => GetServiceStatusWithHttpInfo(runId, serviceName, awaitedStatus, awaitedStatuses, timeout).Data;
        /// <summary>
        /// Forwards the token and timeout to the With-HTTP-info form in that form's order, token
        /// first.
        /// </summary>
        public async Task<ServiceState> GetServiceStatusAsync(string runId, string serviceName, string awaitedStatus = null, List<string> awaitedStatuses = null, CancellationToken cancellationToken = default(CancellationToken), int? timeout = null) => (await GetServiceStatusWithHttpInfoAsync(runId, serviceName, awaitedStatus, awaitedStatuses, cancellationToken, timeout)).Data;
        /// <summary>
        /// Supplies CancellationToken.None in the token's slot, between the statuses and the
        /// timeout.
        /// </summary>
        public ApiResponse<ServiceState> GetServiceStatusWithHttpInfo(string runId, string serviceName, string awaitedStatus = null, System.Collections.Generic.List<string> awaitedStatuses = null, int? timeout = null) => GetServiceStatusWithHttpInfoAsync(runId, serviceName, awaitedStatus, awaitedStatuses, CancellationToken.None, timeout).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the run service's status with three query pairs. awaitedStatus goes as is.
        /// awaitedStatuses is joined with commas: ["Running", "Stopped"] becomes "Running,Stopped",
        /// and null stays null. timeout goes as decimal text, so 5000 becomes "5000". The same
        /// timeout is also handed to SendAsync as its timeoutMilliseconds argument.
        /// SetServiceStatus PUTs the same path.
        /// </summary>
        public Task<ApiResponse<ServiceState>> GetServiceStatusWithHttpInfoAsync(string runId, string serviceName, string awaitedStatus = null, List<string> awaitedStatuses = null, CancellationToken cancellationToken = default(CancellationToken), int? timeout = null) =>
            SendAsync<ServiceState>(nameof(GetServiceStatus), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/status", new[] { Q("awaitedStatus", awaitedStatus), Q("awaitedStatuses", awaitedStatuses == null ? null : string.Join(",", awaitedStatuses)), Q("timeout", timeout?.ToString()) }, null, timeout, cancellationToken);

        public BooleanValue GetServiceStopRequested(string runId, string serviceName) => GetServiceStopRequestedWithHttpInfo(runId, serviceName).Data;
        public async Task<BooleanValue> GetServiceStopRequestedAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await GetServiceStopRequestedWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<BooleanValue> GetServiceStopRequestedWithHttpInfo(string runId, string serviceName) => GetServiceStopRequestedWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the stop-requested flag as a BooleanValue; SetServiceStopRequested PUTs the same
        /// path.
        /// </summary>
        public Task<ApiResponse<BooleanValue>> GetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<BooleanValue>(nameof(GetServiceStopRequested), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/stop-requested", null, null, null, cancellationToken);

        public StringValue GetVersion() => GetVersionWithHttpInfo().Data;
        public async Task<StringValue> GetVersionAsync(CancellationToken cancellationToken = default(CancellationToken)) => (await GetVersionWithHttpInfoAsync(cancellationToken)).Data;
        public ApiResponse<StringValue> GetVersionWithHttpInfo() => GetVersionWithHttpInfoAsync(CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET /version with no arguments, returned as a StringValue.
        /// </summary>
        public Task<ApiResponse<StringValue>> GetVersionWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<StringValue>(nameof(GetVersion), HttpMethod.Get, "/version", null, null, null, cancellationToken);

        public void InitializeRunningProduct(RunningProductData runningProductData) => InitializeRunningProductWithHttpInfo(runningProductData);
        public async Task InitializeRunningProductAsync(RunningProductData runningProductData, CancellationToken cancellationToken = default(CancellationToken)) => await InitializeRunningProductWithHttpInfoAsync(runningProductData, cancellationToken);
        public ApiResponse<object> InitializeRunningProductWithHttpInfo(RunningProductData runningProductData) => InitializeRunningProductWithHttpInfoAsync(runningProductData, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// POST /runs with the running product data as the body; GET on the same path is
        /// GetRunningProducts.
        /// </summary>
        public Task<ApiResponse<object>> InitializeRunningProductWithHttpInfoAsync(RunningProductData runningProductData, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(InitializeRunningProduct), HttpMethod.Post, "/runs", null, runningProductData, null, cancellationToken);

        public void InitializeRunningService(string runId, string serviceName, RunningServiceData runningServiceData) => InitializeRunningServiceWithHttpInfo(runId, serviceName, runningServiceData);
        public async Task InitializeRunningServiceAsync(string runId, string serviceName, RunningServiceData runningServiceData, CancellationToken cancellationToken = default(CancellationToken)) => await InitializeRunningServiceWithHttpInfoAsync(runId, serviceName, runningServiceData, cancellationToken);
        public ApiResponse<object> InitializeRunningServiceWithHttpInfo(string runId, string serviceName, RunningServiceData runningServiceData) => InitializeRunningServiceWithHttpInfoAsync(runId, serviceName, runningServiceData, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT /runs/{runId}/services/{serviceName} with the service data as the body;
        /// GetRunningServiceData reads the same path.
        /// </summary>
        public Task<ApiResponse<object>> InitializeRunningServiceWithHttpInfoAsync(string runId, string serviceName, RunningServiceData runningServiceData, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(InitializeRunningService), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}", null, runningServiceData, null, cancellationToken);

        public BooleanValue IsServiceRuntimeConfigPresent(string runId, string serviceName) => IsServiceRuntimeConfigPresentWithHttpInfo(runId, serviceName).Data;
        public async Task<BooleanValue> IsServiceRuntimeConfigPresentAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => (await IsServiceRuntimeConfigPresentWithHttpInfoAsync(runId, serviceName, cancellationToken)).Data;
        public ApiResponse<BooleanValue> IsServiceRuntimeConfigPresentWithHttpInfo(string runId, string serviceName) => IsServiceRuntimeConfigPresentWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// GET of the runtime-config-present flag under the run's service, as a BooleanValue; no
        /// operation in this class sets it.
        /// </summary>
        public Task<ApiResponse<BooleanValue>> IsServiceRuntimeConfigPresentWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<BooleanValue>(nameof(IsServiceRuntimeConfigPresent), HttpMethod.Get, $"/runs/{E(runId)}/services/{E(serviceName)}/runtime-config-present", null, null, null, cancellationToken);

        public void RemoveInstalledProductByDeploymentId(string deploymentId) => RemoveInstalledProductByDeploymentIdWithHttpInfo(deploymentId);
        public async Task RemoveInstalledProductByDeploymentIdAsync(string deploymentId, CancellationToken cancellationToken = default(CancellationToken)) => await RemoveInstalledProductByDeploymentIdWithHttpInfoAsync(deploymentId, cancellationToken);
        public ApiResponse<object> RemoveInstalledProductByDeploymentIdWithHttpInfo(string deploymentId) => RemoveInstalledProductByDeploymentIdWithHttpInfoAsync(deploymentId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// DELETE /deployments/{deploymentId}. With a null id, E gives an empty segment and the
        /// request goes to "/deployments/".
        /// </summary>
        public Task<ApiResponse<object>> RemoveInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(RemoveInstalledProductByDeploymentId), HttpMethod.Delete, $"/deployments/{E(deploymentId)}", null, null, null, cancellationToken);

        public void RemoveRecordsByRunId(string runId) => RemoveRecordsByRunIdWithHttpInfo(runId);
        public async Task RemoveRecordsByRunIdAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) => await RemoveRecordsByRunIdWithHttpInfoAsync(runId, cancellationToken);
        public ApiResponse<object> RemoveRecordsByRunIdWithHttpInfo(string runId) => RemoveRecordsByRunIdWithHttpInfoAsync(runId, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// DELETE /runs/{runId}, the run counterpart of RemoveInstalledProductByDeploymentId.
        /// </summary>
        public Task<ApiResponse<object>> RemoveRecordsByRunIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(RemoveRecordsByRunId), HttpMethod.Delete, $"/runs/{E(runId)}", null, null, null, cancellationToken);

        public void SetServiceConfiguration(string deploymentId, string serviceName, StringValue stringValue) => SetServiceConfigurationWithHttpInfo(deploymentId, serviceName, stringValue);
        public async Task SetServiceConfigurationAsync(string deploymentId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceConfigurationWithHttpInfoAsync(deploymentId, serviceName, stringValue, cancellationToken);
        public ApiResponse<object> SetServiceConfigurationWithHttpInfo(string deploymentId, string serviceName, StringValue stringValue) => SetServiceConfigurationWithHttpInfoAsync(deploymentId, serviceName, stringValue, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of a StringValue to the configuration path that GetServiceConfiguration reads.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceConfiguration), HttpMethod.Put, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}/configuration", null, stringValue, null, cancellationToken);

        public void SetServiceExecutionId(string runId, string serviceName, StringValue stringValue) => SetServiceExecutionIdWithHttpInfo(runId, serviceName, stringValue);
        public async Task SetServiceExecutionIdAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceExecutionIdWithHttpInfoAsync(runId, serviceName, stringValue, cancellationToken);
        public ApiResponse<object> SetServiceExecutionIdWithHttpInfo(string runId, string serviceName, StringValue stringValue) => SetServiceExecutionIdWithHttpInfoAsync(runId, serviceName, stringValue, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of a StringValue to the execution-id segment; no operation in this class reads it
        /// back.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceExecutionIdWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceExecutionId), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}/execution-id", null, stringValue, null, cancellationToken);

        public void SetServiceHeartbeatPeriod(string runId, string serviceName, IntegerValue integerValue) => SetServiceHeartbeatPeriodWithHttpInfo(runId, serviceName, integerValue);
        public async Task SetServiceHeartbeatPeriodAsync(string runId, string serviceName, IntegerValue integerValue, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceHeartbeatPeriodWithHttpInfoAsync(runId, serviceName, integerValue, cancellationToken);
        public ApiResponse<object> SetServiceHeartbeatPeriodWithHttpInfo(string runId, string serviceName, IntegerValue integerValue) => SetServiceHeartbeatPeriodWithHttpInfoAsync(runId, serviceName, integerValue, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of an IntegerValue to the heartbeat-period path that GetServiceHeartbeatPeriod
        /// reads.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, IntegerValue integerValue, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceHeartbeatPeriod), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}/heartbeat-period", null, integerValue, null, cancellationToken);

        public void SetServiceKubernetesParameters(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters) => SetServiceKubernetesParametersWithHttpInfo(deploymentId, serviceName, kubernetesParameters);
        public async Task SetServiceKubernetesParametersAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceKubernetesParametersWithHttpInfoAsync(deploymentId, serviceName, kubernetesParameters, cancellationToken);
        public ApiResponse<object> SetServiceKubernetesParametersWithHttpInfo(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters) => SetServiceKubernetesParametersWithHttpInfoAsync(deploymentId, serviceName, kubernetesParameters, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of KubernetesParameters to the path that GetServiceKubernetesParameters reads.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceKubernetesParameters), HttpMethod.Put, $"/deployments/{E(deploymentId)}/services/{E(serviceName)}/kubernetes-parameters", null, kubernetesParameters, null, cancellationToken);

        public void SetServiceNetworkName(string runId, string serviceName, StringValue stringValue) => SetServiceNetworkNameWithHttpInfo(runId, serviceName, stringValue);
        public async Task SetServiceNetworkNameAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceNetworkNameWithHttpInfoAsync(runId, serviceName, stringValue, cancellationToken);
        public ApiResponse<object> SetServiceNetworkNameWithHttpInfo(string runId, string serviceName, StringValue stringValue) => SetServiceNetworkNameWithHttpInfoAsync(runId, serviceName, stringValue, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of a StringValue to the network-name segment; no operation in this class reads it
        /// back.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceNetworkNameWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceNetworkName), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}/network-name", null, stringValue, null, cancellationToken);

        /// <summary>
        /// Unlike the other setters, the status goes as a plain string body rather than a wrapper
        /// type; ApiClient decides how it is serialised.
        /// </summary>
        public void SetServiceStatus(string runId, string serviceName, string body) => SetServiceStatusWithHttpInfo(runId, serviceName, body);
        public async Task SetServiceStatusAsync(string runId, string serviceName, string body, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceStatusWithHttpInfoAsync(runId, serviceName, body, cancellationToken);
        public ApiResponse<object> SetServiceStatusWithHttpInfo(string runId, string serviceName, string body) => SetServiceStatusWithHttpInfoAsync(runId, serviceName, body, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT to the status path that GetServiceStatus reads.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceStatusWithHttpInfoAsync(string runId, string serviceName, string body, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceStatus), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}/status", null, body, null, cancellationToken);

        public void SetServiceStopRequested(string runId, string serviceName, BooleanValue booleanValue) => SetServiceStopRequestedWithHttpInfo(runId, serviceName, booleanValue);
        public async Task SetServiceStopRequestedAsync(string runId, string serviceName, BooleanValue booleanValue, CancellationToken cancellationToken = default(CancellationToken)) => await SetServiceStopRequestedWithHttpInfoAsync(runId, serviceName, booleanValue, cancellationToken);
        public ApiResponse<object> SetServiceStopRequestedWithHttpInfo(string runId, string serviceName, BooleanValue booleanValue) => SetServiceStopRequestedWithHttpInfoAsync(runId, serviceName, booleanValue, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// PUT of a BooleanValue to the stop-requested path that GetServiceStopRequested reads.
        /// </summary>
        public Task<ApiResponse<object>> SetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, BooleanValue booleanValue, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SetServiceStopRequested), HttpMethod.Put, $"/runs/{E(runId)}/services/{E(serviceName)}/stop-requested", null, booleanValue, null, cancellationToken);

        /// <summary>
        /// Returns nothing; a heartbeat the server refuses surfaces only as the exception
        /// ExceptionFactory builds.
        /// </summary>
        public void SignalHeartbeat(string runId, string serviceName) => SignalHeartbeatWithHttpInfo(runId, serviceName);
        public async Task SignalHeartbeatAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) => await SignalHeartbeatWithHttpInfoAsync(runId, serviceName, cancellationToken);
        public ApiResponse<object> SignalHeartbeatWithHttpInfo(string runId, string serviceName) => SignalHeartbeatWithHttpInfoAsync(runId, serviceName, CancellationToken.None).GetAwaiter().GetResult();
        /// <summary>
        /// POST with no body to the heartbeat segment; only the path and the method carry the
        /// signal.
        /// </summary>
        public Task<ApiResponse<object>> SignalHeartbeatWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default(CancellationToken)) =>
            SendAsync<object>(nameof(SignalHeartbeat), HttpMethod.Post, $"/runs/{E(runId)}/services/{E(serviceName)}/heartbeat", null, null, null, cancellationToken);

        /// <summary>
        /// Escapes one path segment with Uri.EscapeDataString, so reserved characters cannot split
        /// or extend the path: "a b/c" becomes "a%20b%2Fc". Null becomes an empty string, since
        /// EscapeDataString throws ArgumentNullException on null.
        /// </summary>
        private static string E(string pathParameter) => Uri.EscapeDataString(pathParameter ?? "");

        /// <summary>
        /// Neither escapes the value nor drops a null one; it only pairs the name with the value.
        /// </summary>
        private static KeyValuePair<string, string> Q(string name, string value) => new KeyValuePair<string, string>(name, value);

        /// <summary>
        /// The common end of every operation. methodName is the public operation's name and goes
        /// only to ExceptionFactory. timeoutMilliseconds is null for every operation except
        /// GetServiceStatus.
        /// </summary>
        private async Task<ApiResponse<T>> SendAsync<T>(string methodName, HttpMethod method, string path, IEnumerable<KeyValuePair<string, string>> query,
            object body, int? timeoutMilliseconds, CancellationToken cancellationToken)
        {
            // Configuration is read here on each call, so a Configuration swapped between calls
            // takes effect on the next request.
            var response = await apiClient.SendAsync<T>(Configuration, method, path, query, body, timeoutMilliseconds, cancellationToken);
            // The factory sees every response, successful or not, and alone decides what counts as
            // a failure. With ExceptionFactory set to null, nothing is thrown here.
            var exception = ExceptionFactory?.Invoke(methodName, response);
            if (exception != null)
            {
                // Throwing here is how the blocking and void forms report a failed call, since
                // they discard or unwrap the response.
                throw exception;
            }
            // The response is returned whole; the plain forms then take its Data.
            return response;
        }
    }
}
