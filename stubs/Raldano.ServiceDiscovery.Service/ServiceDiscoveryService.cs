// Stand-in for the service discovery server, which is not part of this source: an in-memory
// registry of deployed products and of the runs of products, served over HTTP on loopback in the
// shape that the service discovery client (Raldano.ServiceDiscovery.Api) sends and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Raldano.ServiceDiscovery.Model;

namespace Raldano.ServiceDiscovery.Service
{
    public class ServiceDiscoveryService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object storeLock = new object();
        private readonly Dictionary<string, InstalledProductData> deployments = new Dictionary<string, InstalledProductData>();
        private readonly Dictionary<string, KubernetesParameters> kubernetesParameters = new Dictionary<string, KubernetesParameters>();
        private readonly Dictionary<string, RunningProductData> runs = new Dictionary<string, RunningProductData>();
        private readonly Dictionary<string, bool> stopRequests = new Dictionary<string, bool>();
        private readonly Dictionary<string, DateTime> heartbeats = new Dictionary<string, DateTime>();
        private readonly List<Route> routes;
        private Thread thread;

        public ServiceDiscoveryService(string address)
        {
            Address = address.TrimEnd('/');
            listener.Prefixes.Add(Address + "/");
            routes = new List<Route>
            {
                new Route("GET", "health", (m, q, b) => null),
                new Route("GET", "version", (m, q, b) => new StringValue("1")),
                new Route("GET", "deployments", (m, q, b) => Locked(() => deployments.Values.Where(d => q["machineId"] == null || d.MachineId == q["machineId"]).ToList())),
                new Route("PUT", "deployments/(?<d>[^/]+)", (m, q, b) => Locked(() => deployments[m["d"]] = Body<InstalledProductData>(b))),
                new Route("GET", "deployments/(?<d>[^/]+)", (m, q, b) => Deployment(m["d"])),
                new Route("DELETE", "deployments/(?<d>[^/]+)", (m, q, b) => Locked(() => deployments.Remove(Deployment(m["d"]).DeploymentId))),
                new Route("GET", "deployments/(?<d>[^/]+)/services", (m, q, b) => InstalledServices(m["d"]).Select(s => s.Name).ToList()),
                new Route("GET", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)", (m, q, b) => InstalledService(m["d"], m["s"])),
                new Route("GET", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)/configuration", (m, q, b) => new StringValue(InstalledService(m["d"], m["s"]).Configuration)),
                new Route("PUT", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)/configuration", (m, q, b) => InstalledService(m["d"], m["s"]).Configuration = Body<StringValue>(b).Value),
                new Route("GET", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)/logger", (m, q, b) => InstalledService(m["d"], m["s"]).Logger),
                new Route("GET", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)/kubernetes-parameters", (m, q, b) => Find(kubernetesParameters, Key(InstalledService(m["d"], m["s"]).Name, m["d"]))),
                new Route("PUT", "deployments/(?<d>[^/]+)/services/(?<s>[^/]+)/kubernetes-parameters", (m, q, b) => Locked(() => kubernetesParameters[Key(InstalledService(m["d"], m["s"]).Name, m["d"])] = Body<KubernetesParameters>(b))),
                new Route("GET", "runs/new-id", (m, q, b) => new StringValue(Guid.NewGuid().ToString())),
                new Route("GET", "runs", (m, q, b) => Locked(() => runs.Values.Where(r => (q["machineId"] == null || r.MachineId == q["machineId"]) && (q["deploymentId"] == null || r.DeploymentId == q["deploymentId"])).ToList())),
                new Route("POST", "runs", (m, q, b) => Locked(() => { var run = Body<RunningProductData>(b); return runs[run.RunId] = run; })),
                new Route("GET", "runs/(?<r>[^/]+)", (m, q, b) => Run(m["r"])),
                new Route("DELETE", "runs/(?<r>[^/]+)", (m, q, b) => Locked(() => runs.Remove(Run(m["r"]).RunId))),
                new Route("GET", "runs/(?<r>[^/]+)/deployment-id", (m, q, b) => new StringValue(Run(m["r"]).DeploymentId)),
                new Route("GET", "runs/(?<r>[^/]+)/services", (m, q, b) => RunningServices(m["r"]).Select(s => s.Name).ToList()),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)", (m, q, b) => InitializeRunningService(m["r"], m["s"], Body<RunningServiceData>(b))),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)", (m, q, b) => RunningService(m["r"], m["s"])),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/addresses", (m, q, b) => RunningService(m["r"], m["s"]).Addresses),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/binding-addresses", (m, q, b) => RunningService(m["r"], m["s"]).BindingAddresses),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/execution-id", (m, q, b) => RunningService(m["r"], m["s"]).ExecutionId = Body<StringValue>(b).Value),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/network-name", (m, q, b) => RunningService(m["r"], m["s"]).NetworkName = Body<StringValue>(b).Value),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/heartbeat-period", (m, q, b) => new IntegerValue(RunningService(m["r"], m["s"]).HeartbeatPeriod)),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/heartbeat-period", (m, q, b) => RunningService(m["r"], m["s"]).HeartbeatPeriod = Body<IntegerValue>(b).Value),
                new Route("POST", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/heartbeat", (m, q, b) => Locked(() => heartbeats[Key(RunningService(m["r"], m["s"]).Name, m["r"])] = DateTime.UtcNow)),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/stop-requested", (m, q, b) => new BooleanValue(Locked(() => stopRequests.TryGetValue(Key(RunningService(m["r"], m["s"]).Name, m["r"]), out var requested) && requested))),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/stop-requested", (m, q, b) => Locked(() => stopRequests[Key(RunningService(m["r"], m["s"]).Name, m["r"])] = Body<BooleanValue>(b).Value)),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/runtime-config-present", (m, q, b) => new BooleanValue(RuntimeConfigPresent(m["r"], m["s"]))),
                new Route("PUT", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/status", (m, q, b) => RunningService(m["r"], m["s"]).Status = (ServiceState)Enum.Parse(typeof(ServiceState), Body<string>(b))),
                new Route("GET", "runs/(?<r>[^/]+)/services/(?<s>[^/]+)/status", (m, q, b) => AwaitStatus(m["r"], m["s"], q)),
            };
        }

        public string Address { get; }

        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : "http://127.0.0.1:8500";
            using (var service = new ServiceDiscoveryService(address))
            {
                service.Start();
                Console.WriteLine("Service discovery listening on " + service.Address + "; press Enter to stop.");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "ServiceDiscoveryService" };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.Trim('/');
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            int status = 200;
            object result = null;
            var route = routes.Select(r => new { Route = r, Match = r.Match(request.HttpMethod, path) }).FirstOrDefault(r => r.Match != null);
            try
            {
                if (route == null)
                {
                    status = 404;
                    result = $"No operation {request.HttpMethod} /{path}.";
                }
                else
                {
                    var parameters = route.Match.Groups.Cast<Group>().Skip(1).ToDictionary(g => g.Name, g => Uri.UnescapeDataString(g.Value));
                    result = route.Route.Handler(parameters, request.QueryString, body);
                }
            }
            catch (KeyNotFoundException exception)
            {
                status = 404;
                result = exception.Message;
            }
            catch (Exception exception)
            {
                status = 400;
                result = exception.Message;
            }
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = "application/json";
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            try
            {
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
            catch (Exception)
            {
                // The client has gone, as a client that stops waiting for a status does.
            }
        }

        private static T Body<T>(string body) => JsonConvert.DeserializeObject<T>(body);

        private static string Key(string serviceName, string owner) => owner + "/" + serviceName;

        private T Locked<T>(Func<T> action)
        {
            lock (storeLock)
            {
                return action();
            }
        }

        private static T Find<T>(Dictionary<string, T> items, string key)
        {
            if (!items.TryGetValue(key, out var item))
            {
                throw new KeyNotFoundException($"Nothing is registered for '{key}'.");
            }
            return item;
        }

        private InstalledProductData Deployment(string deploymentId) => Locked(() => Find(deployments, deploymentId));

        private List<InstalledServiceData> InstalledServices(string deploymentId) => Deployment(deploymentId).Services ?? new List<InstalledServiceData>();

        private InstalledServiceData InstalledService(string deploymentId, string serviceName) =>
            InstalledServices(deploymentId).FirstOrDefault(s => s.Name == serviceName)
            ?? throw new KeyNotFoundException($"Deployment '{deploymentId}' has no service '{serviceName}'.");

        private RunningProductData Run(string runId) => Locked(() => Find(runs, runId));

        private List<RunningServiceData> RunningServices(string runId)
        {
            var run = Run(runId);
            return run.Services ?? (run.Services = new List<RunningServiceData>());
        }

        private RunningServiceData RunningService(string runId, string serviceName) =>
            RunningServices(runId).FirstOrDefault(s => s.Name == serviceName)
            ?? throw new KeyNotFoundException($"Run '{runId}' has no service '{serviceName}'.");

        private RunningServiceData InitializeRunningService(string runId, string serviceName, RunningServiceData data)
        {
            var services = RunningServices(runId);
            lock (storeLock)
            {
                var existing = services.FirstOrDefault(s => s.Name == serviceName);
                data.Name = serviceName;
                data.Tags = data.Tags ?? existing?.Tags ?? new List<string>();
                data.Interfaces = data.Interfaces ?? existing?.Interfaces ?? new List<string>();
                services.Remove(existing);
                services.Add(data);
                return data;
            }
        }

        private bool RuntimeConfigPresent(string runId, string serviceName)
        {
            RunningService(runId, serviceName);
            var run = Run(runId);
            return Locked(() => deployments.TryGetValue(run.DeploymentId ?? "", out var deployment)
                && (deployment.Services ?? new List<InstalledServiceData>()).Any(s => s.Name == serviceName && !string.IsNullOrEmpty(s.Configuration)));
        }

        /// <summary>
        /// Answers at once without awaited states; with them, waits until the service is in one of
        /// them, which the client may stop waiting for.
        /// </summary>
        private ServiceState AwaitStatus(string runId, string serviceName, System.Collections.Specialized.NameValueCollection query)
        {
            var awaited = new List<string>();
            if (query["awaitedStatus"] != null)
            {
                awaited.Add(query["awaitedStatus"]);
            }
            if (query["awaitedStatuses"] != null)
            {
                awaited.AddRange(query["awaitedStatuses"].Split(','));
            }
            var deadline = DateTime.UtcNow.AddMinutes(1);
            while (true)
            {
                var status = RunningService(runId, serviceName).Status ?? ServiceState.Unknown;
                if (awaited.Count == 0 || awaited.Contains(status.ToString()) || DateTime.UtcNow > deadline)
                {
                    return status;
                }
                Thread.Sleep(50);
            }
        }

        private class Route
        {
            private readonly string method;
            private readonly Regex pattern;

            public Route(string method, string pattern, Func<Dictionary<string, string>, System.Collections.Specialized.NameValueCollection, string, object> handler)
            {
                this.method = method;
                this.pattern = new Regex("^" + pattern + "$");
                Handler = handler;
            }

            public Func<Dictionary<string, string>, System.Collections.Specialized.NameValueCollection, string, object> Handler { get; }

            public Match Match(string requestMethod, string path)
            {
                var match = pattern.Match(path);
                return requestMethod == method && match.Success ? match : null;
            }
        }
    }
}
