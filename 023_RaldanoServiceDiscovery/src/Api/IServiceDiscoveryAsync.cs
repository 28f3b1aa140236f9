using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IServiceDiscoveryAsync : IApiAccessor
    {
        #region Asynchronous Operations
        /// <summary>
        /// Checks health status of ServiceDiscovery
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task CheckHealthAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Checks health status of ServiceDiscovery
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> CheckHealthWithHttpInfoAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Deploys product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="installedProductData">Product deployment data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeployProductAsync(string deploymentId, InstalledProductData installedProductData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Deploys product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="installedProductData">Product deployment data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DeployProductWithHttpInfoAsync(string deploymentId, InstalledProductData installedProductData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets deployed products on a machine
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId">Machine id (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;InstalledProductData&gt;</returns>
        System.Threading.Tasks.Task<List<InstalledProductData>> GetDeployedProductsAsync(string machineId = default(string), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets deployed products on a machine
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId">Machine id (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;InstalledProductData&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<InstalledProductData>>> GetDeployedProductsWithHttpInfoAsync(string machineId = default(string), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets deployment id of a running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of StringValue</returns>
        System.Threading.Tasks.Task<StringValue> GetDeploymentIdAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets deployment id of a running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (StringValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<StringValue>> GetDeploymentIdWithHttpInfoAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets installed product by deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="includeServiceData">include service data (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of InstalledProductData</returns>
        System.Threading.Tasks.Task<InstalledProductData> GetInstalledProductByDeploymentIdAsync(string deploymentId, bool? includeServiceData = default(bool?), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets installed product by deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="includeServiceData">include service data (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (InstalledProductData)</returns>
        System.Threading.Tasks.Task<ApiResponse<InstalledProductData>> GetInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, bool? includeServiceData = default(bool?), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets an installed service data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of InstalledServiceData</returns>
        System.Threading.Tasks.Task<InstalledServiceData> GetInstalledServiceDataAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets an installed service data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (InstalledServiceData)</returns>
        System.Threading.Tasks.Task<ApiResponse<InstalledServiceData>> GetInstalledServiceDataWithHttpInfoAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets new generated runId
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of StringValue</returns>
        System.Threading.Tasks.Task<StringValue> GetNewRunIdAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets new generated runId
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (StringValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<StringValue>> GetNewRunIdWithHttpInfoAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="includeServiceData">include service data (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RunningProductData</returns>
        System.Threading.Tasks.Task<RunningProductData> GetRunningProductAsync(string runId, bool? includeServiceData = default(bool?), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="includeServiceData">include service data (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (RunningProductData)</returns>
        System.Threading.Tasks.Task<ApiResponse<RunningProductData>> GetRunningProductWithHttpInfoAsync(string runId, bool? includeServiceData = default(bool?), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets running products on a machine
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId">Machine id (optional)</param>
        /// <param name="deploymentId">Shows only running instances of a given deployment (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;RunningProductData&gt;</returns>
        System.Threading.Tasks.Task<List<RunningProductData>> GetRunningProductsAsync(string machineId = default(string), string deploymentId = default(string), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets running products on a machine
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId">Machine id (optional)</param>
        /// <param name="deploymentId">Shows only running instances of a given deployment (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;RunningProductData&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RunningProductData>>> GetRunningProductsWithHttpInfoAsync(string machineId = default(string), string deploymentId = default(string), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets a running service data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RunningServiceData</returns>
        System.Threading.Tasks.Task<RunningServiceData> GetRunningServiceDataAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets a running service data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (RunningServiceData)</returns>
        System.Threading.Tasks.Task<ApiResponse<RunningServiceData>> GetRunningServiceDataWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service addresses
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Address&gt;</returns>
        System.Threading.Tasks.Task<List<Address>> GetServiceAddressesAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service addresses
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;Address&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<Address>>> GetServiceAddressesWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service binding addresses sorted in descending order of port values
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Address&gt;</returns>
        System.Threading.Tasks.Task<List<Address>> GetServiceBindingAddressesAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service binding addresses sorted in descending order of port values
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;Address&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<Address>>> GetServiceBindingAddressesWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service configuration
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of StringValue</returns>
        System.Threading.Tasks.Task<StringValue> GetServiceConfigurationAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service configuration
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (StringValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<StringValue>> GetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service heartbeat period
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IntegerValue</returns>
        System.Threading.Tasks.Task<IntegerValue> GetServiceHeartbeatPeriodAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service heartbeat period
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (IntegerValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<IntegerValue>> GetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service kubernetes parameters
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of KubernetesParameters</returns>
        System.Threading.Tasks.Task<KubernetesParameters> GetServiceKubernetesParametersAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service kubernetes parameters
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (KubernetesParameters)</returns>
        System.Threading.Tasks.Task<ApiResponse<KubernetesParameters>> GetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service logger data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LoggerData</returns>
        System.Threading.Tasks.Task<LoggerData> GetServiceLoggerDataAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service logger data
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LoggerData)</returns>
        System.Threading.Tasks.Task<ApiResponse<LoggerData>> GetServiceLoggerDataWithHttpInfoAsync(string deploymentId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service names given deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> GetServiceNamesForDeploymentIdAsync(string deploymentId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service names given deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> GetServiceNamesForDeploymentIdWithHttpInfoAsync(string deploymentId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service names given run id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> GetServiceNamesForRunIdAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service names given run id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> GetServiceNamesForRunIdWithHttpInfoAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service status
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="awaitedStatuses">awaited statuses (optional)</param>
        /// <param name="timeout">timeout (optional)</param>
        /// <returns>Task of ServiceState</returns>
        System.Threading.Tasks.Task<ServiceState> GetServiceStatusAsync(string runId, string serviceName, List<string> awaitedStatuses = default(List<string>), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken), int? timeout = default(int?));

        /// <summary>
        /// Gets service status
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="awaitedStatuses">awaited statuses (optional)</param>
        /// <param name="timeout">timeout (optional)</param>
        /// <returns>Task of ApiResponse (ServiceState)</returns>
        System.Threading.Tasks.Task<ApiResponse<ServiceState>> GetServiceStatusWithHttpInfoAsync(string runId, string serviceName, List<string> awaitedStatuses = default(List<string>), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken), int? timeout = default(int?));
        /// <summary>
        /// Gets service stop requested parameter.
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BooleanValue</returns>
        System.Threading.Tasks.Task<BooleanValue> GetServiceStopRequestedAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service stop requested parameter.
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BooleanValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<BooleanValue>> GetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Gets service discovery version
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of StringValue</returns>
        System.Threading.Tasks.Task<StringValue> GetVersionAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Gets service discovery version
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (StringValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<StringValue>> GetVersionWithHttpInfoAsync(System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Initializes running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runningProductData">Running product data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task InitializeRunningProductAsync(RunningProductData runningProductData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Initializes running product
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runningProductData">Running product data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> InitializeRunningProductWithHttpInfoAsync(RunningProductData runningProductData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Initializes running service
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="runningServiceData">Runnning service data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task InitializeRunningServiceAsync(string runId, string serviceName, RunningServiceData runningServiceData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Initializes running service
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="runningServiceData">Runnning service data</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> InitializeRunningServiceWithHttpInfoAsync(string runId, string serviceName, RunningServiceData runningServiceData, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Checks if service runtime configuration present
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of BooleanValue</returns>
        System.Threading.Tasks.Task<BooleanValue> IsServiceRuntimeConfigPresentAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Checks if service runtime configuration present
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (BooleanValue)</returns>
        System.Threading.Tasks.Task<ApiResponse<BooleanValue>> IsServiceRuntimeConfigPresentWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Removes installed product by deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RemoveInstalledProductByDeploymentIdAsync(string deploymentId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Removes installed product by deployment id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> RemoveInstalledProductByDeploymentIdWithHttpInfoAsync(string deploymentId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Removes records by run id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RemoveRecordsByRunIdAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Removes records by run id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> RemoveRecordsByRunIdWithHttpInfoAsync(string runId, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service configuration
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceConfigurationAsync(string deploymentId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service configuration
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceConfigurationWithHttpInfoAsync(string deploymentId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service execution id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceExecutionIdAsync(string runId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service execution id
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceExecutionIdWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service heartbeat period
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="integerValue">integer value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceHeartbeatPeriodAsync(string runId, string serviceName, IntegerValue integerValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service heartbeat period
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="integerValue">integer value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceHeartbeatPeriodWithHttpInfoAsync(string runId, string serviceName, IntegerValue integerValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service kubernetes parameters
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="kubernetesParameters">kubernetes parameters</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceKubernetesParametersAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service kubernetes parameters
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="deploymentId">deployment id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="kubernetesParameters">kubernetes parameters</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceKubernetesParametersWithHttpInfoAsync(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service network name
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceNetworkNameAsync(string runId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service network name
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="stringValue">string value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceNetworkNameWithHttpInfoAsync(string runId, string serviceName, StringValue stringValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service status
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="body">service status</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceStatusAsync(string runId, string serviceName, string body, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service status
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="body">service status</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceStatusWithHttpInfoAsync(string runId, string serviceName, string body, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Sets service stop requested parameter.
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="booleanValue">boolean value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SetServiceStopRequestedAsync(string runId, string serviceName, BooleanValue booleanValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Sets service stop requested parameter.
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="booleanValue">boolean value</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SetServiceStopRequestedWithHttpInfoAsync(string runId, string serviceName, BooleanValue booleanValue, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        /// <summary>
        /// Signals heartbeat
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task SignalHeartbeatAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));

        /// <summary>
        /// Signals heartbeat
        /// </summary>
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runId">run id</param>
        /// <param name="serviceName">service name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> SignalHeartbeatWithHttpInfoAsync(string runId, string serviceName, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
