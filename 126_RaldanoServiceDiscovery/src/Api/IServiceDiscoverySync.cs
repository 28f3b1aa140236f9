using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial interface IServiceDiscoverySync : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void CheckHealth();

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> CheckHealthWithHttpInfo();
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void DeployProduct(string deploymentId, InstalledProductData installedProductData);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeployProductWithHttpInfo(string deploymentId, InstalledProductData installedProductData);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId"> (optional)</param>
        /// <returns>List&lt;InstalledProductData&gt;</returns>
        System.Collections.Generic.List<InstalledProductData> GetDeployedProducts(string machineId = null);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId"> (optional)</param>
        /// <returns>ApiResponse of List&lt;InstalledProductData&gt;</returns>
        ApiResponse<System.Collections.Generic.List<InstalledProductData>> GetDeployedProductsWithHttpInfo(string machineId = null);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StringValue</returns>
        StringValue GetDeploymentId(string runId);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StringValue</returns>
        ApiResponse<StringValue> GetDeploymentIdWithHttpInfo(string runId);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeServiceData"> (optional)</param>
        /// <returns>InstalledProductData</returns>
        InstalledProductData GetInstalledProductByDeploymentId(string deploymentId, bool? includeServiceData = null);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeServiceData"> (optional)</param>
        /// <returns>ApiResponse of InstalledProductData</returns>
        ApiResponse<InstalledProductData> GetInstalledProductByDeploymentIdWithHttpInfo(string deploymentId, bool? includeServiceData = null);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>InstalledServiceData</returns>
        InstalledServiceData GetInstalledServiceData(string deploymentId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of InstalledServiceData</returns>
        ApiResponse<InstalledServiceData> GetInstalledServiceDataWithHttpInfo(string deploymentId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StringValue</returns>
        StringValue GetNewRunId();

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StringValue</returns>
        ApiResponse<StringValue> GetNewRunIdWithHttpInfo();
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeServiceData"> (optional)</param>
        /// <returns>RunningProductData</returns>
        RunningProductData GetRunningProduct(string runId, bool? includeServiceData = null);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeServiceData"> (optional)</param>
        /// <returns>ApiResponse of RunningProductData</returns>
        ApiResponse<RunningProductData> GetRunningProductWithHttpInfo(string runId, bool? includeServiceData = null);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId"> (optional)</param>
        /// <param name="deploymentId"> (optional)</param>
        /// <returns>List&lt;RunningProductData&gt;</returns>
        System.Collections.Generic.List<RunningProductData> GetRunningProducts(string machineId = null, string deploymentId = null);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineId"> (optional)</param>
        /// <param name="deploymentId"> (optional)</param>
        /// <returns>ApiResponse of List&lt;RunningProductData&gt;</returns>
        ApiResponse<System.Collections.Generic.List<RunningProductData>> GetRunningProductsWithHttpInfo(string machineId = null, string deploymentId = null);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>RunningServiceData</returns>
        RunningServiceData GetRunningServiceData(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of RunningServiceData</returns>
        ApiResponse<RunningServiceData> GetRunningServiceDataWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;Address&gt;</returns>
        System.Collections.Generic.List<Address> GetServiceAddresses(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;Address&gt;</returns>
        ApiResponse<System.Collections.Generic.List<Address>> GetServiceAddressesWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;Address&gt;</returns>
        System.Collections.Generic.List<Address> GetServiceBindingAddresses(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;Address&gt;</returns>
        ApiResponse<System.Collections.Generic.List<Address>> GetServiceBindingAddressesWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StringValue</returns>
        StringValue GetServiceConfiguration(string deploymentId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StringValue</returns>
        ApiResponse<StringValue> GetServiceConfigurationWithHttpInfo(string deploymentId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>IntegerValue</returns>
        IntegerValue GetServiceHeartbeatPeriod(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of IntegerValue</returns>
        ApiResponse<IntegerValue> GetServiceHeartbeatPeriodWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>KubernetesParameters</returns>
        KubernetesParameters GetServiceKubernetesParameters(string deploymentId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of KubernetesParameters</returns>
        ApiResponse<KubernetesParameters> GetServiceKubernetesParametersWithHttpInfo(string deploymentId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>LoggerData</returns>
        LoggerData GetServiceLoggerData(string deploymentId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of LoggerData</returns>
        ApiResponse<LoggerData> GetServiceLoggerDataWithHttpInfo(string deploymentId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;string&gt;</returns>
        System.Collections.Generic.List<string> GetServiceNamesForDeploymentId(string deploymentId);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        ApiResponse<System.Collections.Generic.List<string>> GetServiceNamesForDeploymentIdWithHttpInfo(string deploymentId);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;string&gt;</returns>
        System.Collections.Generic.List<string> GetServiceNamesForRunId(string runId);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        ApiResponse<System.Collections.Generic.List<string>> GetServiceNamesForRunIdWithHttpInfo(string runId);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="awaitedStatus"> (optional)</param>
        /// <param name="awaitedStatuses"> (optional)</param>
        /// <param name="timeout"> (optional)</param>
        /// <returns>ServiceState</returns>
        ServiceState GetServiceStatus(string runId, string serviceName, string awaitedStatus = null, System.Collections.Generic.List<string> awaitedStatuses = null, int? timeout = null);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="awaitedStatus"> (optional)</param>
        /// <param name="awaitedStatuses"> (optional)</param>
        /// <param name="timeout"> (optional)</param>
        /// <returns>ApiResponse of ServiceState</returns>
        ApiResponse<ServiceState> GetServiceStatusWithHttpInfo(string runId, string serviceName, string awaitedStatus = null, System.Collections.Generic.List<string> awaitedStatuses = null, int? timeout = null);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>BooleanValue</returns>
        BooleanValue GetServiceStopRequested(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of BooleanValue</returns>
        ApiResponse<BooleanValue> GetServiceStopRequestedWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StringValue</returns>
        StringValue GetVersion();

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StringValue</returns>
        ApiResponse<StringValue> GetVersionWithHttpInfo();
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void InitializeRunningProduct(RunningProductData runningProductData);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> InitializeRunningProductWithHttpInfo(RunningProductData runningProductData);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void InitializeRunningService(string runId, string serviceName, RunningServiceData runningServiceData);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> InitializeRunningServiceWithHttpInfo(string runId, string serviceName, RunningServiceData runningServiceData);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>BooleanValue</returns>
        BooleanValue IsServiceRuntimeConfigPresent(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of BooleanValue</returns>
        ApiResponse<BooleanValue> IsServiceRuntimeConfigPresentWithHttpInfo(string runId, string serviceName);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void RemoveInstalledProductByDeploymentId(string deploymentId);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RemoveInstalledProductByDeploymentIdWithHttpInfo(string deploymentId);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void RemoveRecordsByRunId(string runId);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RemoveRecordsByRunIdWithHttpInfo(string runId);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceConfiguration(string deploymentId, string serviceName, StringValue stringValue);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceConfigurationWithHttpInfo(string deploymentId, string serviceName, StringValue stringValue);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceExecutionId(string runId, string serviceName, StringValue stringValue);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceExecutionIdWithHttpInfo(string runId, string serviceName, StringValue stringValue);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceHeartbeatPeriod(string runId, string serviceName, IntegerValue integerValue);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceHeartbeatPeriodWithHttpInfo(string runId, string serviceName, IntegerValue integerValue);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceKubernetesParameters(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceKubernetesParametersWithHttpInfo(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceNetworkName(string runId, string serviceName, StringValue stringValue);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceNetworkNameWithHttpInfo(string runId, string serviceName, StringValue stringValue);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceStatus(string runId, string serviceName, string body);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceStatusWithHttpInfo(string runId, string serviceName, string body);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SetServiceStopRequested(string runId, string serviceName, BooleanValue booleanValue);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SetServiceStopRequestedWithHttpInfo(string runId, string serviceName, BooleanValue booleanValue);
        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        void SignalHeartbeat(string runId, string serviceName);

        /// <exception cref="Raldano.ServiceDiscovery.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> SignalHeartbeatWithHttpInfo(string runId, string serviceName);
        #endregion Synchronous Operations
    }
}
