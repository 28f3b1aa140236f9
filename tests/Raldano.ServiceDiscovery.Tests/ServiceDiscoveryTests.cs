/*
 * Each test runs a fresh ServiceDiscoveryService on a free loopback port and drives it through
 * ServiceDiscoveryProvider. Most tests begin with StartRun, which takes a new run id and registers
 * a running product for MachineId. They then register services, set their status, wait on them, or
 * look up addresses by run or by machine. The last test instead writes four linked YAML files to a
 * temporary folder and registers them as a product.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Raldano.ServiceDiscovery.Exceptions;
using Raldano.ServiceDiscovery.Model;
using Raldano.ServiceDiscovery.Service;
using Xunit;

namespace Raldano.ServiceDiscovery.Tests
{
    /// <summary>The service discovery client against the stand-in discovery service on loopback.</summary>
    public class ServiceDiscoveryTests : IDisposable
    {
        private const string MachineId = "machine-1";
        private readonly ServiceDiscoveryService discoveryService;
        private readonly ServiceDiscoveryProvider provider;

        public ServiceDiscoveryTests()
        {
            discoveryService = new ServiceDiscoveryService("http://127.0.0.1:" + FreePort());
            discoveryService.Start();
            provider = new ServiceDiscoveryProvider(discoveryService.Address);
        }

        public void Dispose()
        {
            discoveryService.Dispose();
        }

        /// <summary>
        /// The run id comes from the service first; it then carries the product's machine,
        /// deployment id and service names, and later calls refer to the run by it.
        /// </summary>
        private string StartRun(params string[] serviceNames)
        {
            var runId = provider.GetNewRunId();
            provider.InitializeRunningProduct(runId, MachineId, "deployment-1", serviceNames);
            return runId;
        }

        [Fact]
        public void RegisteredServiceIsFoundByName()
        {
            var runId = StartRun("Calculator", "Printer");
            provider.InitializeRunningService(runId, "Calculator", "127.0.0.1", "0.0.0.0", 5005);

            Assert.Equal("127.0.0.1:5005", provider.DetermineRunningServiceAddress("Calculator", MachineId));
            Assert.Equal("127.0.0.1:5005", provider.GetServiceAddress(runId, "Calculator"));
        }

        [Fact]
        public void UnknownNameIsReportedAsNotRunning()
        {
            var runId = StartRun("Calculator");
            provider.InitializeRunningService(runId, "Calculator", "127.0.0.1", "0.0.0.0", 5005);

            var error = Assert.Throws<ServiceDiscoveryException>(() => provider.DetermineRunningServiceAddress("Telescope", MachineId));

            // The full message is compared, so any change to its wording breaks this test.
            Assert.Equal("No service with name 'Telescope' seems to be running on machine 'machine-1'", error.Message);
        }

        [Fact]
        public void WaitingForAServiceEndsWhenItIsAvailableAndTimesOutOtherwise()
        {
            var runId = StartRun("Calculator", "Printer");

            provider.SetServiceStatus(runId, "Calculator", ServiceState.Available);
            provider.WaitForServicesToBeAvailable(runId, new[] { "Calculator" }, 10);
            Assert.True(provider.IsServiceAvailable(runId, "Calculator"));
            // Printer is never set to Available, so this wait runs to its limit of 2 and throws
            // TimeoutException; the earlier wait returns because Calculator was set first.
            Assert.Throws<TimeoutException>(() => provider.WaitForServicesToBeAvailable(runId, new[] { "Printer" }, 2));
        }

        [Fact]
        public void RemovingAProductThatIsNotDeployedIsReportedAsNotFound()
        {
            Assert.Throws<ProductNotFoundException>(() => provider.RemoveDeployedProduct("no-such-deployment"));
        }

        [Fact]
        public void ProductRegistrationDeploysTheServicesOfItsConfiguration()
        {
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            try
            {
                // Returns the full path so that product.yml can name the other three files by
                // path.
                string Write(string name, string text)
                {
                    var path = Path.Combine(directory, name);
                    File.WriteAllText(path, text);
                    return path;
                }
                var artifacts = Write("artifacts.yml", "Product:\n  Calculator: calculator.zip\n");
                // Tags and Interfaces under the Calculator section become the service's own lists,
                // the product-level lab tag is not expected among them, and the Precision line is
                // expected verbatim in the service's configuration text.
                var configuration = Write("configuration.yml",
                    "Product:\n  ConfigurationName: Lab\n  Tags: [lab]\n  Calculator:\n    Precision: 3\n    Tags: [math]\n    Interfaces: [ICalculator]\n");
                // Path becomes the service's BinaryPath, and HeartbeatPeriod 5 becomes its
                // heartbeat period.
                var execution = Write("execution.yml",
                    "Product:\n  Calculator:\n    ExecutionType: Binary\n    HeartbeatPeriod: 5\n    StartupTimeout: 30\n    LoggerType: Console\n    Path: /opt/calculator\n");
                var product = Write("product.yml", $"Product:\n  Artifacts: {artifacts}\n  Configuration: {configuration}\n  Execution: {execution}\n");
                // Sets the machine id for the whole test process, where it stays set; the
                // registered deployment is expected to be listed under this id.
                Environment.SetEnvironmentVariable("RALDANO_MACHINE_ID", MachineId);

                var deploymentId = new ProductRegistrator(provider).RegisterProduct(product, null, null);

                var service = provider.GetInstalledServiceData(deploymentId, "Calculator");
                Assert.Equal("/opt/calculator", service.BinaryPath);
                Assert.Equal(5, service.HeartbeatPeriod);
                Assert.Equal(new[] { "math" }, service.Tags);
                Assert.Equal(new[] { "ICalculator" }, service.Interfaces);
                Assert.Contains("Precision: 3", service.Configuration);
                Assert.Equal(new[] { deploymentId }, provider.GetDeploymentIdsByMachineId(MachineId));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
