/*
 * Declares the asynchronous service discovery operations as pairs with identical parameters. The
 * plain method returns the payload type, or a bare Task when there is none. Its WithHttpInfo twin
 * returns ApiResponse of that payload, and ApiResponse<Object> where the plain method has no
 * result. Every method takes an optional CancellationToken, and in all but the GetServiceStatus
 * pair it is the last parameter. Operations whose key is a deploymentId deal with installed
 * products and per-service settings. Those keyed by a runId deal with running products and their
 * services' status, heartbeat, stop flag and addresses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery.Api
{
    /// <summary>
    /// Any implementation must satisfy IApiAccessor as well as every member listed below.
    /// </summary>
    public interface IServiceDiscoveryAsync : IApiAccessor
    {
        /// <summary>
        /// Takes nothing but the token and yields no payload, so the paired method's
        /// ApiResponse&lt;Object&gt; is the only result a caller can inspect.
        /// </summary>
        Task CheckHealthAsync(CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> CheckHealthWithHttpInfoAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// The deploymentId is passed apart from the InstalledProductData body rather than read
        /// from it, so a caller supplies both.
        /// </summary>
        Task DeployProductAsync(string deploymentId, InstalledProductData installedProductData, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> DeployProductWithHttpInfoAsync(string deploymentId, InstalledProductData installedProductData, CancellationToken cancellationToken = default);
        /// <summary>
        /// machineId defaults to null, so GetDeployedProductsAsync() with no arguments passes null
        /// for it; the result is a list of InstalledProductData.
        /// </summary>
        Task<List<InstalledProductData>> GetDeployedProductsAsync(string machineId = default, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<InstalledProductData>>> GetDeployedProductsWithHttpInfoAsync(string machineId = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// The result comes wrapped in StringValue rather than as a bare string, as it also does
        /// for GetNewRunId, GetServiceConfiguration and GetVersion.
        /// </summary>
        Task<StringValue> GetDeploymentIdAsync(string runId, CancellationToken cancellationToken = default);
        Task<ApiResponse<StringValue>> GetDeploymentIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default);
        /// <summary>
        /// includeServiceData is a nullable bool defaulting to null, which a caller can distinguish
        /// from an explicit false; GetRunningProduct takes the same flag but is keyed by runId.
        /// </summary>
        Task<InstalledProductData> GetInstalledProductByDeploymentIdAsync(string deploymentId, bool? includeServiceData = default, CancellationToken cancellationToken = default);
        Task<ApiResponse<InstalledProductData>> GetInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, bool? includeServiceData = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Service-level reads take a parent id plus serviceName: a deploymentId here for installed
        /// data, a runId in GetRunningServiceData for running data.
        /// </summary>
        Task<InstalledServiceData> GetInstalledServiceDataAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<InstalledServiceData>> GetInstalledServiceDataWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// GetNewRunId needs no input besides the token, while every other runId-based call
        /// requires a runId.
        /// </summary>
        Task<StringValue> GetNewRunIdAsync(CancellationToken cancellationToken = default);
        Task<ApiResponse<StringValue>> GetNewRunIdWithHttpInfoAsync(CancellationToken cancellationToken = default);
        Task<RunningProductData> GetRunningProductAsync(string runId, bool? includeServiceData = default, CancellationToken cancellationToken = default);
        Task<ApiResponse<RunningProductData>> GetRunningProductWithHttpInfoAsync(string runId, bool? includeServiceData = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Both machineId and deploymentId default to null; to pass only deploymentId, a caller
        /// either uses a named argument or passes null for machineId first.
        /// </summary>
        Task<List<RunningProductData>> GetRunningProductsAsync(string machineId = default, string deploymentId = default, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<RunningProductData>>> GetRunningProductsWithHttpInfoAsync(string machineId = default, string deploymentId = default, CancellationToken cancellationToken = default);
        Task<RunningServiceData> GetRunningServiceDataAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<RunningServiceData>> GetRunningServiceDataWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// GetServiceAddresses and GetServiceBindingAddresses have the same runId and serviceName
        /// signature and both return List&lt;Address&gt;, so only the method name tells them apart.
        /// </summary>
        Task<List<Address>> GetServiceAddressesAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<Address>>> GetServiceAddressesWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<List<Address>> GetServiceBindingAddressesAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<Address>>> GetServiceBindingAddressesWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// Configuration is read and written per deploymentId and serviceName;
        /// SetServiceConfiguration takes a StringValue of the same type this method returns.
        /// </summary>
        Task<StringValue> GetServiceConfigurationAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<StringValue>> GetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// The heartbeat period comes back as IntegerValue and is written with the same type by
        /// SetServiceHeartbeatPeriod, both keyed by runId.
        /// </summary>
        Task<IntegerValue> GetServiceHeartbeatPeriodAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<IntegerValue>> GetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// Kubernetes parameters are keyed by deploymentId, and SetServiceKubernetesParameters
        /// accepts the same KubernetesParameters type this method returns.
        /// </summary>
        Task<KubernetesParameters> GetServiceKubernetesParametersAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<KubernetesParameters>> GetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        Task<LoggerData> GetServiceLoggerDataAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<LoggerData>> GetServiceLoggerDataWithHttpInfoAsync(string deploymentId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// Service names can be listed under a deploymentId here or under a runId through
        /// GetServiceNamesForRunId.
        /// </summary>
        Task<List<string>> GetServiceNamesForDeploymentIdAsync(string deploymentId, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<string>>> GetServiceNamesForDeploymentIdWithHttpInfoAsync(string deploymentId, CancellationToken cancellationToken = default);
        Task<List<string>> GetServiceNamesForRunIdAsync(string runId, CancellationToken cancellationToken = default);
        Task<ApiResponse<List<string>>> GetServiceNamesForRunIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default);
        /// <summary>
        /// timeout is an int? placed after cancellationToken, so a positional caller that wants a
        /// timeout must also pass a token, as in GetServiceStatusAsync(runId, name, null, null,
        /// default, 30); awaitedStatus and awaitedStatuses both default to null.
        /// </summary>
        Task<ServiceState> GetServiceStatusAsync(string runId, string serviceName, string awaitedStatus = default, List<string> awaitedStatuses = default, CancellationToken cancellationToken = default, int? timeout = default);
        /// <summary>
        /// The twin repeats the same parameter order, with timeout following the token.
        /// </summary>
        Task<ApiResponse<ServiceState>> GetServiceStatusWithHttpInfoAsync(string runId, string serviceName, string awaitedStatus = default, List<string> awaitedStatuses = default, CancellationToken cancellationToken = default, int? timeout = default);
        /// <summary>
        /// The stop-requested flag is read here as BooleanValue and written with the same type
        /// through SetServiceStopRequested.
        /// </summary>
        Task<BooleanValue> GetServiceStopRequestedAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<BooleanValue>> GetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<StringValue> GetVersionAsync(CancellationToken cancellationToken = default);
        Task<ApiResponse<StringValue>> GetVersionWithHttpInfoAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// InitializeRunningProduct takes only the RunningProductData body, whereas
        /// InitializeRunningService names its target by runId and serviceName in addition to the
        /// body.
        /// </summary>
        Task InitializeRunningProductAsync(RunningProductData runningProductData, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> InitializeRunningProductWithHttpInfoAsync(RunningProductData runningProductData, CancellationToken cancellationToken = default);
        Task InitializeRunningServiceAsync(string runId, string serviceName, RunningServiceData runningServiceData, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> InitializeRunningServiceWithHttpInfoAsync(string runId, string serviceName, RunningServiceData runningServiceData, CancellationToken cancellationToken = default);
        /// <summary>
        /// The answer is wrapped in BooleanValue, not returned as a plain bool.
        /// </summary>
        Task<BooleanValue> IsServiceRuntimeConfigPresentAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<BooleanValue>> IsServiceRuntimeConfigPresentWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        /// <summary>
        /// Removal is split by key: RemoveInstalledProductByDeploymentId takes a deploymentId and
        /// RemoveRecordsByRunId takes a runId, and neither returns a payload.
        /// </summary>
        Task RemoveInstalledProductByDeploymentIdAsync(string deploymentId, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> RemoveInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, CancellationToken cancellationToken = default);
        Task RemoveRecordsByRunIdAsync(string runId, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> RemoveRecordsByRunIdWithHttpInfoAsync(string runId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Each setter takes its ids first and then a typed value object, and returns a bare Task.
        /// </summary>
        Task SetServiceConfigurationAsync(string deploymentId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        Task SetServiceExecutionIdAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceExecutionIdWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        Task SetServiceHeartbeatPeriodAsync(string runId, string serviceName, IntegerValue integerValue, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, IntegerValue integerValue, CancellationToken cancellationToken = default);
        Task SetServiceKubernetesParametersAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, CancellationToken cancellationToken = default);
        /// <summary>
        /// The network name is set per runId and serviceName with a StringValue, the same wrapper
        /// that SetServiceExecutionId uses.
        /// </summary>
        Task SetServiceNetworkNameAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceNetworkNameWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, CancellationToken cancellationToken = default);
        /// <summary>
        /// SetServiceStatus takes a plain string body, while the other setters wrap their value in
        /// StringValue, IntegerValue, BooleanValue or KubernetesParameters.
        /// </summary>
        Task SetServiceStatusAsync(string runId, string serviceName, string body, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceStatusWithHttpInfoAsync(string runId, string serviceName, string body, CancellationToken cancellationToken = default);
        Task SetServiceStopRequestedAsync(string runId, string serviceName, BooleanValue booleanValue, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, BooleanValue booleanValue, CancellationToken cancellationToken = default);
        /// <summary>
        /// SignalHeartbeat sends no value beyond runId and serviceName and returns no payload.
        /// </summary>
        Task SignalHeartbeatAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
        Task<ApiResponse<Object>> SignalHeartbeatWithHttpInfoAsync(string runId, string serviceName, CancellationToken cancellationToken = default);
    }
}
