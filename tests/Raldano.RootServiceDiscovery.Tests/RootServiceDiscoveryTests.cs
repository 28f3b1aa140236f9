/*
 * Each test gets a fresh root discovery service on a free loopback port under /v1, plus a client
 * pointed at its Address. The service is preloaded with two discovery-service entries (a default
 * one and one under "v2") and an etcd entry carrying a PersistentStateKeyPrefix property. xUnit
 * builds a new instance per test, so the constructor runs before every test and Dispose runs after
 * it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Raldano.RootServiceDiscovery.Client;
using Raldano.RootServiceDiscovery.Model;
using Raldano.RootServiceDiscovery.Service;
using Xunit;

namespace Raldano.RootServiceDiscovery.Tests
{
    /// <summary>The root discovery client against the stand-in root discovery service on loopback.</summary>
    public class RootServiceDiscoveryTests : IDisposable
    {
        private readonly RootServiceDiscoveryService rootService;
        private readonly ServiceDiscoveryClient client;

        public RootServiceDiscoveryTests()
        {
            rootService = new RootServiceDiscoveryService($"http://127.0.0.1:{FreePort()}/v1");
            rootService.AddService(ServiceId.ServiceDiscoveryService, "http://127.0.0.1:8500");
            // Registered under "v2", this entry is returned only when that key is passed; the call
            // without a key gets the 8500 entry.
            rootService.AddService(ServiceId.ServiceDiscoveryService, "http://127.0.0.1:8502", "v2");
            // Only a state key prefix is registered, which is why the persistent-settings lookup
            // is expected to throw KeyNotFoundException.
            rootService.AddService(ServiceId.Etcd, "127.0.0.1:2379", properties: new Dictionary<string, string> { ["PersistentStateKeyPrefix"] = "/state" });
            rootService.Start();
            client = new ServiceDiscoveryClient(rootService.Address);
        }

        public void Dispose()
        {
            rootService.Dispose();
        }

        [Fact]
        public void HandsOutTheAddressOfTheDiscoveryService()
        {
            Assert.Equal("http://127.0.0.1:8500", client.GetServiceDiscoveryServiceAddress().Uri);
            Assert.Equal("http://127.0.0.1:8502", client.GetServiceDiscoveryServiceAddress("v2").Uri);
        }

        [Fact]
        public void ServiceItDoesNotKnowIsAnError()
        {
            var error = Assert.Throws<ApiException>(() => client.GetVaultAddress());

            // 404 is the HTTP not-found status, returned here for a service that was never
            // registered.
            Assert.Equal(404, error.ErrorCode);
        }

        [Fact]
        public void EtcdConnectionOfAnAreaCarriesItsKeyPrefix()
        {
            var state = client.GetEtcdPersistentStateConnectionInfo();

            Assert.Equal("127.0.0.1:2379", state.Address.Uri);
            Assert.Equal("/state", state.KeyPrefix);
            Assert.Throws<KeyNotFoundException>(() => client.GetEtcdPersistentSettingsConnectionInfo());
        }

        /// <summary>
        /// Binds port 0 so the operating system picks an unused loopback port, reads that port, and
        /// releases it for the service to bind.
        /// </summary>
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
