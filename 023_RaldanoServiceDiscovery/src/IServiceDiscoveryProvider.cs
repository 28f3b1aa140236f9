using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery
{
    /// <summary>
    /// Main interface encapsulating all the behaviors of ServiceDiscovery
    /// </summary>
    public interface IServiceDiscoveryProvider
    {
        /// <summary>
        /// Read-only to callers, and the interface fixes no format for it. Do not parse it beyond
        /// what the implementation in use produces.
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Retrieves machine ID
        /// </summary>
        /// <returns>Machine ID</returns>
        string GetMachineId();

        /// <summary>
        /// Generates new Run Id
        /// </summary>
        /// <returns>New Run Id</returns>
        string GetNewRunId();

        /// <summary>
        /// Initializes a running product data
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="machineId">Id of a machine a product is running on</param>
        /// <param name="deploymentId">Id of a deployment the product was deployed with</param>
        /// <param name="serviceNames">Collection of service names for the product</param>
        void InitializeRunningProduct(string runId, string machineId, string deploymentId, IEnumerable<string> serviceNames);

        /// <summary>
        /// Initializes a running service data
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="address">Service address</param>
        /// <param name="bindingAddress">Internal binding address of the Service</param>
        /// <param name="port">Service port</param>
        void InitializeRunningService(string runId, string serviceName, string address, string bindingAddress, int port);

        /// <summary>
        /// Sets service execution identifier
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="executionId">Service execution identifier.<br/>
        /// It will be null if app was started directly from console.<br/>
        /// It will have "k8s" value if app was started in Kubernetes environment.<br/>
        /// It will contain full container ID otherwise.
        /// Example: db92f5c47ed8e91e78b9289dbe2336471ca4e4d7a6cd019d5d46afd1bf519769</param>
        void SetServiceExecutionId(string runId, string serviceName, string executionId);

        /// <summary>
        /// Sets service network name
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="networkName">Name of a network, the service will use when communicating with other container using container hostname.
        /// By default it's equal to machine name where product is deployed.</param>
        void SetServiceNetworkName(string runId, string serviceName, string networkName);

        /// <summary>
        /// Get the run ids deployed to a machine
        /// </summary>
        /// <param name="machineId">Machine identifier</param>
        /// <returns>A list of run ids deployed to a machine</returns>
        List<string> GetRunIdsByMachineId(string machineId);

        /// <summary>
        /// Deploys product at a given deployment
        /// </summary>
        /// <param name="deploymentId">Deployment identifier</param>
        /// <param name="installedProductData">Installed product data object</param>
        void DeployProduct(string deploymentId, InstalledProductData installedProductData);

        /// <summary>
        /// Gets all deployed products on a machine
        /// </summary>
        /// <param name="machineId">Machine id</param>
        /// <returns>A list of deployment ids associated with a machine</returns>
        List<string> GetDeploymentIdsByMachineId(string machineId);

        /// <summary>
        /// Gets all running product instances on a machine
        /// </summary>
        /// <param name="machineId">Machine id</param>
        /// <returns>A list of running product instances associated with a machine</returns>
        List<RunningProductData> GetRunningProductsByMachineId(string machineId);

        /// <summary>
        /// Gets an asynchronous result of all running product instances on a machine
        /// </summary>
        /// <param name="machineId">Machine id</param>
        /// <returns>Task containing a list of running product instances on a machine</returns>
        Task<List<RunningProductData>> GetRunningProductsByMachineIdAsync(string machineId);

        /// <summary>
        /// Gets all installed product instances on a machine
        /// </summary>
        /// <param name="machineId">Machine id</param>
        /// <returns>A list of installed product instances associated with a machine</returns>
        List<InstalledProductData> GetInstalledProductsByMachineId(string machineId);

        /// <summary>
        /// Gets an asynchronous result of installed product instances on a machine
        /// </summary>
        /// <param name="machineId">Machine id</param>
        /// <returns>Task containing a list of installed product instances on a machine</returns>
        Task<List<InstalledProductData>> GetInstalledProductsByMachineIdAsync(string machineId);

        /// <summary>
        /// Removes deployed product by deployment id
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        void RemoveDeployedProduct(string deploymentId);

        /// <summary>
        /// Removes running product by runId
        /// </summary>
        /// <param name="runId">Run Id</param>
        void RemoveRunningProduct(string runId);

        /// <summary>
        /// Gets all of the running services of a product instance associated with a runId
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <returns>Collection of all service names of a running product instance</returns>
        List<string> GetRunningServiceNames(string runId);

        /// <summary>
        /// Gets all of the installed services of a product instance associated with a deploymentId
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <returns>Collection of all service names of an installed product</returns>
        List<string> GetInstalledServiceNames(string deploymentId);

        /// <summary>
        /// Determines if the service is available
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>True if available, false otherwise</returns>
        bool IsServiceAvailable(string runId, string serviceName);

        /// <summary>
        /// Determines if the service is currently starting
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        bool IsServiceStarting(string runId, string serviceName);

        /// <summary>
        /// Determines if the service runtime configuration is present
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        bool IsServiceRuntimeConfigPresent(string runId, string serviceName);

        /// <summary>
        /// Gets product name of an installed product
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <returns>Product name</returns>
        string GetProductName(string deploymentId);

        /// <summary>
        /// Gets the logger settings of an installed service
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Logger settings</returns>
        LoggerData GetServiceLogger(string deploymentId, string serviceName);

        /// <summary>
        /// Gets docker image name of an installed product
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Docker image name</returns>
        string GetServiceImageName(string deploymentId, string serviceName);

        /// <summary>
        /// Gets service configuration of an installed product
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Service configuration</returns>
        string GetServiceConfiguration(string deploymentId, string serviceName);

        /// <summary>
        /// Gets deployment Id of a running product
        /// </summary>
        /// <param name="runId">Run id of a running product</param>
        /// <returns>Deployment Id</returns>
        string GetDeploymentId(string runId);

        /// <summary>
        /// Gets logical service address
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>String address</returns>
        string GetServiceAddress(string runId, string serviceName);

        /// <summary>
        /// Gets service heartbeat period
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Service heartbeat in seconds</returns>
        int GetServiceHeartbeatPeriod(string runId, string serviceName);

        /// <summary>
        /// Signals the heartbeat to service discovery
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        void SignalHeartbeat(string runId, string serviceName);

        /// <summary>
        /// Sets service heartbeat period in seconds
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="value">Seconds till the next heartbeat signal</param>
        void SetServiceHeartbeatPeriod(string runId, string serviceName, int value);

        /// <summary>
        /// Gets service network name
        /// </summary>
        /// <param name="runId">Run Id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Name of a network, the service will use when communicating with other container using container hostname</returns>
        string GetServiceNetworkName(string runId, string serviceName);

        /// <summary>
        /// Gets service execution identifier
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Service execution identifier.<br/>
        /// It will be null if app was started directly from console.<br/>
        /// It will have "k8s" value if app was started in Kubernetes environment.<br/>
        /// It will contain full container ID otherwise.
        /// Example: db92f5c47ed8e91e78b9289dbe2336471ca4e4d7a6cd019d5d46afd1bf519769</returns>
        string GetServiceExecutionId(string runId, string serviceName);

        /// <summary>
        /// Gets the status of a running service instance
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Service state</returns>
        ServiceState GetServiceStatus(string runId, string serviceName);

        /// <summary>
        /// Sets the status of a running service instance
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="status">Service state</param>
        void SetServiceStatus(string runId, string serviceName, ServiceState status);

        /// <summary>
        /// Waits till all services in a collection is out of Starting state and into Started or Failed state before proceeding
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceNames">Collection of service names to wait on</param>
        void WaitForServicesToBeAvailable(string runId, IList<string> serviceNames);

        /// <summary>
        /// Waits the maximum specified timeout till all services in a collection is out of Starting state and into Started or Failed state before proceeding
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceNames">Collection of service names to await</param>
        /// <param name="timeoutSeconds">Maxmum time to wait before throwing an Exception</param>
        void WaitForServicesToBeAvailable(string runId, IList<string> serviceNames, int timeoutSeconds);

        /// <summary>
        /// Waits till all services in a collection is out of Stopping state and into Stopped state before proceeding
        /// </summary>
        /// <param name="runId">Run id</param>
        /// <param name="serviceNames">Collection of service names to await</param>
        void WaitForServicesToBeStopping(string runId, IList<string> serviceNames);

        /// <summary>
        /// Waits the maximum specified timeout till all services in a collection is out of Stopping state and into Stopped state before proceeding"/>
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceNames">Collection of service names to await</param>
        /// <param name="timeoutSeconds">Maxmum time to wait before throwing an Exception</param>
        void WaitForServicesToBeStopping(string runId, IList<string> serviceNames, int timeoutSeconds);

        /// <summary>
        /// Waits till all services in a collection is out of Stopping state and into Stopped state before proceeding
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceNames">Collection of service names to await</param>
        void WaitForServicesToBeStopped(string runId, IList<string> serviceNames);

        /// <summary>
        /// Waits the maximum specified timeout till all services in a collection is out of Stopping state and into Stopped state before proceeding"/>
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="serviceNames">Collection of service names to await</param>
        /// <param name="timeoutSeconds">Maxmum time to wait before throwing an Exception</param>
        void WaitForServicesToBeStopped(string runId, IList<string> serviceNames, int timeoutSeconds);

        /// <summary>
        /// Determines service address automatically. Will consume service endpoing <br/>
        /// IP:Port value stored in ServiceDiscovery. <br/>
        /// Port from service discovery will be used and IP value will be replaced with one localy avalable on host system.
        /// </summary>
        /// <param name="serviceName">Name of a service to retrive endpoint for</param>
        /// <returns>Well Formed Adsress fo service endpoint in format IP:Port</returns>
        string DetermineRunningServiceAddress(string serviceName);

        /// <summary>
        /// Determines service address automatically. Will consume service endpoing <br/>
        /// IP:Port value stored in ServiceDiscovery. <br/>
        /// Port from service discovery will be used and IP value will be replaced with one localy avalable on host system.
        /// </summary>
        /// <param name="serviceName">Name of a service to retrive endpoint for.</param>
        /// <param name="machineId">Id of a machine on which a running service is located.</param>
        /// <returns>Well Formed Adsress fo service endpoint in format IP:Port</returns>
        string DetermineRunningServiceAddress(string serviceName, string machineId);

        /// <summary>
        /// Retrieves summarized information about a running product instance
        /// </summary>
        /// <param name="runId">Product run Id</param>
        /// <param name="includeServiceData">True if the service information needs to be populated, false otherwise</param>
        /// <returns>Provided runId's summarized information</returns>
        RunningProductData GetRunningProductData(string runId, bool includeServiceData);

        /// <summary>
        /// Retrieves summarized information about an installed product
        /// </summary>
        /// <param name="deploymentId">Installed product deployment id</param>
        /// <param name="includeServiceData">True if the service information needs to be populated, false otherwise</param>
        /// <returns>Provided deploydment id's summarized information</returns>
        InstalledProductData GetInstalledProductData(string deploymentId, bool includeServiceData);

        /// <summary>
        /// Retreives an information about a running service
        /// </summary>
        /// <param name="runId">Product run id</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Detailed information about the running service</returns>
        RunningServiceData GetRunningServiceData(string runId, string serviceName);

        /// <summary>
        /// Returns summarized information about the installed service
        /// </summary>
        /// <param name="deploymentId">Deployment id the service will be deployed to</param>
        /// <param name="serviceName">Service name</param>
        /// <returns>Detailed information about the service</returns>
        InstalledServiceData GetInstalledServiceData(string deploymentId, string serviceName);

        /// <summary>
        /// Saves service Kubernetes parameters.
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="kubernetesParameters">Service Kubernetes parameters</param>
        void SetServiceKubernetesParameters(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters);

        /// <summary>
        /// Gets service Kubernetes paramters if any were given during 'DeployProduct' operation.
        /// </summary>
        /// <param name="deploymentId">Deployment id</param>
        /// <param name="serviceName">Service name</param>
        KubernetesParameters GetServiceKubernetesParameters(string deploymentId, string serviceName);

        /// <summary>
        /// Gets service stop requested parameter.
        /// </summary>
        /// <param name="runId">Product run id</param>
        /// <param name="serviceName">Service name</param>
        bool GetServiceStopRequested(string runId, string serviceName);

        /// <summary>
        /// Sets service stop requested paramter.
        /// </summary>
        /// <param name="runId">Product run id</param>
        /// <param name="serviceName">Service name</param>
        /// <param name="value">Stop requested</param>
        void SetServiceStopRequested(string runId, string serviceName, bool value);
        
        /// <summary>
        /// Gets collection of running services by features provided
        /// </summary>
        /// <param name="tags">Tags to look for</param>
        /// <param name="interfaceName">Exported interface name</param>
        List<RunningServiceData> GetRunningServiceDataByFeatures(string runId, List<string> tags, string interfaceName);
        
    }
}
