/*
 * Wraps an IServiceDiscovery api with simple strings, ints and booleans, wrapping and unwrapping
 * the api's value types in each direction. Two kinds of records are involved: installed products
 * and services keyed by deploymentId, and running products and services keyed by runId. Most
 * methods forward a single call. The class adds machine id resolution, waiting for a list of
 * services to reach given states, finding a running service's address by name on a machine, and
 * filtering running services by tags and interface. The only state held is the api and the host
 * info provider, both set once in a constructor.
 */
using Raldano.ServiceDiscovery.Abstractions;
using Raldano.ServiceDiscovery.Api;
using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Exceptions;
using Raldano.ServiceDiscovery.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Raldano.ServiceDiscovery
{
    public class ServiceDiscoveryProvider : IServiceDiscoveryProvider
    {
        /// <summary>
        /// Every call goes through this api; the public constructor builds a ServiceDiscoveryApi
        /// for the given base path.
        /// </summary>
        private readonly IServiceDiscovery api;
	    /// <summary>
	    /// Supplies the environment variable, machine name and DNS lookup used by GetMachineId.
	    /// </summary>
	    private readonly IHostInfoProvider _hostInfoProvider;

        public ServiceDiscoveryProvider(string basePath)
        {
	        api = new ServiceDiscoveryApi(basePath);
	        _hostInfoProvider = new HostInfoProvider();
        }

        /// <summary>
        /// Takes both collaborators from the caller so they can be replaced.
        /// </summary>
        internal ServiceDiscoveryProvider(IServiceDiscovery serviceDiscovery, IHostInfoProvider hostInfoProvider)
        {
	        api = serviceDiscovery;
	        _hostInfoProvider = hostInfoProvider;
        }

        public string Address { get { return api.GetBasePath(); } }

        public string GetDeploymentId(string runId)
        {
            // The api returns a wrapper value, and only its Value is passed back.
            return api.GetDeploymentId(runId).Value;
        }

        public void DeployProduct(string deploymentId, InstalledProductData installedProductData)
        {
            api.DeployProduct(deploymentId, installedProductData);
        }

        public List<string> GetDeploymentIdsByMachineId(string machineId)
        {
            // Lists the deployment ids of the installed products on the machine, in the order the
            // api returns them.
            return GetInstalledProductsByMachineId(machineId).Select(x => x.DeploymentId).ToList();
        }

        public List<InstalledProductData> GetInstalledProductsByMachineId(string machineId)
        {
            return api.GetDeployedProducts(machineId);
        }

        public Task<List<InstalledProductData>> GetInstalledProductsByMachineIdAsync(string machineId)
        {
            return api.GetDeployedProductsAsync(machineId);
        }

        public void RemoveDeployedProduct(string deploymentId)
        {
            api.RemoveInstalledProductByDeploymentId(deploymentId);
        }

        /// <summary>
        /// RALDANO_MACHINE_ID overrides the DNS lookup; an empty value still counts as set, because
        /// only null falls through.
        /// </summary>
        public string GetMachineId()
        {
	        string machineIdentifier = _hostInfoProvider.GetEnvironmentVariableValue("RALDANO_MACHINE_ID");

	        if (machineIdentifier != null)
	        {
		        return machineIdentifier;
	        }

	        // Without the environment variable, the machine name is resolved through DNS. A lookup
	        // failure is rethrown as MachineIdResolutionException carrying the host name and the
	        // original exception.
	        string hostname = _hostInfoProvider.GetMachineName();
	        try
	        {
		        return _hostInfoProvider.LookupDnsName(hostname);
	        }
	        catch (Exception e)
	        {
		        throw new MachineIdResolutionException(hostname, e);
	        }
        }

        public string GetNewRunId()
        {
            return api.GetNewRunId().Value;
        }

        public string GetProductName(string deploymentId)
        {
            // Fetches the whole installed product record to read only its name.
            return api.GetInstalledProductByDeploymentId(deploymentId).ProductName;
        }

        public List<string> GetRunIdsByMachineId(string machineId)
        {
            // Lists the run ids of the running products on the machine, in the order the api
            // returns them.
            return api.GetRunningProducts(machineId).Select(x => x.RunId).ToList();
        }
        
        public List<RunningProductData> GetRunningProductsByMachineId(string machineId)
        {
            return api.GetRunningProducts(machineId);
        }

        public Task<List<RunningProductData>> GetRunningProductsByMachineIdAsync(string machineId)
        {
            return api.GetRunningProductsAsync(machineId);
        }

        public string GetServiceAddress(string runId, string serviceName)
        {
            // Single throws InvalidOperationException when the service has no address or more than
            // one.
            return api.GetServiceAddresses(runId, serviceName).Single().Uri;
        }

        public string GetServiceImageName(string deploymentId, string serviceName)
        {
            return api.GetInstalledServiceData(deploymentId, serviceName).ImageName;
        }

        public string GetServiceConfiguration(string deploymentId, string serviceName)
        {
            return api.GetServiceConfiguration(deploymentId, serviceName).Value;
        }

        public void SetServiceConfiguration(string deploymentId, string serviceName, string configuration)
        {
            api.SetServiceConfiguration(deploymentId, serviceName, new StringValue(configuration));
        }

        public string GetServiceExecutionId(string runId, string serviceName)
        {
            // Each call fetches the running-service record again; GetServiceNetworkName reads
            // another field of the same record.
            return api.GetRunningServiceData(runId, serviceName).ExecutionId;
        }

        public int GetServiceHeartbeatPeriod(string runId, string serviceName)
        {
            return api.GetServiceHeartbeatPeriod(runId, serviceName).Value;
        }

        public void SignalHeartbeat(string runId, string serviceName)
        {
            api.SignalHeartbeat(runId, serviceName);
        }

        public void SetServiceHeartbeatPeriod(string runId, string serviceName, int value)
        {
            api.SetServiceHeartbeatPeriod(runId, serviceName, new IntegerValue(value));
        }

        public LoggerData GetServiceLogger(string deploymentId, string serviceName)
        {
            return api.GetServiceLoggerData(deploymentId, serviceName);
        }

        public List<string> GetRunningServiceNames(string runId)
        {
            return api.GetServiceNamesForRunId(runId);
        }

        public List<string> GetInstalledServiceNames(string deploymentId)
        {
            return api.GetServiceNamesForDeploymentId(deploymentId);
        }

        public string GetServiceNetworkName(string runId, string serviceName)
        {
            return api.GetRunningServiceData(runId, serviceName).NetworkName;
        }

        public ServiceState GetServiceStatus(string runId, string serviceName)
        {
            return api.GetServiceStatus(runId, serviceName);
        }

        public void SetServiceStatus(string runId, string serviceName, ServiceState status)
        {
            // The state is sent as its enum member name.
            api.SetServiceStatus(runId, serviceName, status.ToString());
        }

        /// <summary>
        /// Every service starts in Unknown with empty address lists, a heartbeat value of 0 and
        /// empty tag and interface lists. Repeated names become repeated entries, and the product
        /// fields not passed in are sent as null.
        /// </summary>
        public void InitializeRunningProduct(string runId, string machineId, string deploymentId, IEnumerable<string> serviceNames)
        {
            List<RunningServiceData> runningServices = new List<RunningServiceData>();
            foreach (var serviceName in serviceNames)
            {
                runningServices.Add(new RunningServiceData(serviceName, ServiceState.Unknown, null, null, new List<Address>(), new List<Address>(), 0, new List<string>(), new List<string>()));
            }

            var runningProductData = new RunningProductData(deploymentId, null, machineId, runId, null, runningServices, null);
            api.InitializeRunningProduct(runningProductData);
        }

        public void InitializeRunningService(string runId, string serviceName, string address, string bindingAddress, int port)
        {
            List<Address> addresses = new List<Address>() { new Address(address + ":" + port) };
            List<Address> bindingAddresses = new List<Address>() { new Address(bindingAddress + ":" + port) };
            api.InitializeRunningService(runId, serviceName, new RunningServiceData(serviceName, ServiceState.Unknown, null, null, bindingAddresses, addresses, 0, null, null));
        }

        public bool IsServiceAvailable(string runId, string serviceName)
        {
            // Compares only the current status, with no waiting.
            return api.GetServiceStatus(runId, serviceName) == ServiceState.Available;
        }

        public bool IsServiceRuntimeConfigPresent(string runId, string serviceName)
        {
            return api.IsServiceRuntimeConfigPresent(runId, serviceName).Value;
        }

        public bool IsServiceStarting(string runId, string serviceName)
        {
            return api.GetServiceStatus(runId, serviceName) == ServiceState.Starting;
        }

        public void RemoveRunningProduct(string runId)
        {
            api.RemoveRecordsByRunId(runId);
        }

        public void SetServiceExecutionId(string runId, string serviceName, string executionId)
        {
            api.SetServiceExecutionId(runId, serviceName, new StringValue(executionId));
        }

        public void SetServiceNetworkName(string runId, string serviceName, string networkName)
        {
            api.SetServiceNetworkName(runId, serviceName, new StringValue(networkName));
        }

        public void WaitForServicesToBeAvailable(string runId, IList<string> serviceNames)
        {
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Available }, serviceNames);
        }

        public void WaitForServicesToBeAvailable(string runId, IList<string> serviceNames, int timeoutSeconds)
        {
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Available }, serviceNames, timeoutSeconds);
        }

        public void WaitForServicesToBeStopping(string runId, IList<string> serviceNames)
        {
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Stopping }, serviceNames);
        }

        public void WaitForServicesToBeStopping(string runId, IList<string> serviceNames, int timeoutSeconds)
        {
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Stopping }, serviceNames, timeoutSeconds);
        }

        public void WaitForServicesToBeStopped(string runId, IList<string> serviceNames)
        {
            // The stopped waits also accept Unknown as a finished state.
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Stopped, ServiceState.Unknown }, serviceNames);
        }

        public void WaitForServicesToBeStopped(string runId, IList<string> serviceNames, int timeoutSeconds)
        {
            WaitForServicesState(runId, new List<ServiceState> { ServiceState.Stopped, ServiceState.Unknown }, serviceNames, timeoutSeconds);
        }

        /// <summary>
        /// Turns each state into its enum member name, the form the api takes for awaited statuses.
        /// </summary>
        private List<string> ServiceStatesToStrings(List<ServiceState> states)
        {
            List<string> statesStr = new List<string>();
            foreach (var state in states)
            {
                statesStr.Add(state.ToString());
            }
            return statesStr;
        }

        /// <summary>
        /// Makes one status call per service, in list order, passing the awaited states to the api.
        /// It returns after the last call and does not itself compare the returned status.
        /// </summary>
        private void WaitForServicesState(string runId, List<ServiceState> awaitedStates, IList<string> serviceNames)
        {
            foreach (string serviceName in serviceNames)
            {
                var status = api.GetServiceStatus(runId, serviceName, awaitedStatuses: ServiceStatesToStrings(awaitedStates));
                Console.WriteLine(DateTime.Now.ToLongTimeString() + " ServiceName: " + serviceName + " Status: " + status.ToString());
            }
        }

        /// <summary>
        /// Polls the services one at a time and moves to the next only after a call succeeds; a
        /// WebException with Timeout status retries the same service. The deadline is checked only
        /// between calls, and each call passes a timeout of 1000 to the api. With timeoutSeconds 10
        /// and three services, if the second keeps timing out for 10 seconds, TimeoutException is
        /// thrown even though the first succeeded.
        /// </summary>
        private void WaitForServicesState(string runId, List<ServiceState> awaitedStates, IList<string> serviceNames, int timeoutSeconds)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            int roundRobin = 0;
            while (stopwatch.Elapsed < TimeSpan.FromSeconds(timeoutSeconds))
            {
                // Reached once every service has answered, and also on the first pass when the
                // list is empty.
                if (roundRobin >= serviceNames.Count)
                {
                    return;
                }

                string serviceName = serviceNames[roundRobin];

                try
                {
                    var status = api.GetServiceStatus(runId, serviceName, awaitedStatuses: ServiceStatesToStrings(awaitedStates), timeout: 1000);
                    Console.WriteLine(DateTime.Now.ToLongTimeString() + " ServiceName: " + serviceName + " Status: " + status.ToString());
                    roundRobin++;
                }
                catch (WebException e)
                {
                    // Any other web failure ends the wait at once as ServiceDiscoveryException.
                    if (e.Status != WebExceptionStatus.Timeout)
                    {
                        throw new ServiceDiscoveryException("Failed to wait for service status: " + e.Message);
                    }
                }
            }

            // Also reached without a single call when timeoutSeconds is 0 or negative, because the
            // loop condition is false from the start.
            throw new TimeoutException();
        }

        /// <summary>
        /// This method is used on the client side to determine the URL of a given service on some machine
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns>Service URL</returns>
        public string DetermineRunningServiceAddress(string serviceName)
        {
            // Uses the same resolution as GetMachineId, so the environment variable or DNS decides
            // which machine is searched.
            string machineId = GetMachineId();
            return DetermineRunningServiceAddress(serviceName, machineId);
        }

        /// <summary>
        /// This method is used on the client side to determine the URL of a given service on a given machine
        /// </summary>
        /// <param name="serviceName"></param>        
        /// <param name="machineId"></param>
        /// <returns></returns>
        public string DetermineRunningServiceAddress(string serviceName, string machineId)
        {           
            // Scans running products and their services in the api's order, and the first service
            // with a matching name wins. That service must have exactly one address, or Single
            // throws.
            foreach (var productSD in GetRunningProductsByMachineId(machineId))
            {
                foreach (var serviceSD in productSD.Services)
                {
                    if (serviceSD.Name == serviceName)
                    {
                        return serviceSD.Addresses.Single().Uri;
                    }
                }
            }

            throw new ServiceDiscoveryException("No service with name '" + serviceName + "' seems to be running on machine '" + machineId + "'");
        }
        public RunningProductData GetRunningProductData(string runId, bool includeServiceData)
        {
            // includeServiceData is forwarded, so callers that read Services should pass true.
            return api.GetRunningProduct(runId,includeServiceData);
        }

        public InstalledProductData GetInstalledProductData(string deploymentId, bool includeServiceData)
        {
            return api.GetInstalledProductByDeploymentId(deploymentId, includeServiceData);
        }

        public RunningServiceData GetRunningServiceData(string runId, string serviceName)
        {
            return api.GetRunningServiceData(runId, serviceName);
        }

        public InstalledServiceData GetInstalledServiceData(string deploymentId, string serviceName)
        {
            return api.GetInstalledServiceData(deploymentId, serviceName);
        }

        public void SetServiceKubernetesParameters(string deploymentId, string serviceName, KubernetesParameters kubernetesParameters)
        {
            api.SetServiceKubernetesParameters(deploymentId, serviceName, kubernetesParameters);
        }

        public KubernetesParameters GetServiceKubernetesParameters(string deploymentId, string serviceName)
        {
            return api.GetServiceKubernetesParameters(deploymentId, serviceName);
        }

        public bool GetServiceStopRequested(string runId, string serviceName)
        {
            return api.GetServiceStopRequested(runId, serviceName).Value;
        }

        public void SetServiceStopRequested(string runId, string serviceName, bool value)
        {
            api.SetServiceStopRequested(runId, serviceName, new BooleanValue(value));
        }

        public List<RunningServiceData> GetRunningServiceDataByFeatures(string runId, List<string> tags, string interfaceName)
        {
            // Fetches the run with service data and keeps services that expose interfaceName and
            // carry every requested tag. An empty tag list keeps every service with the interface.
            return GetRunningProductData(runId, true).Services.Where(p => p.Interfaces.Contains(interfaceName) && tags.All(tag => p.Tags.Contains(tag))).ToList();
        }
    }
}
