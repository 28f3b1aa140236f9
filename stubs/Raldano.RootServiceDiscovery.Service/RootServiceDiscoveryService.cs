// Stand-in for the root service discovery server, which is not part of this source: it answers,
// over HTTP on loopback, where the site's services and registries are, from entries given when it
// is started, in the shape that the root discovery client (Raldano.RootServiceDiscovery.Api) reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Raldano.RootServiceDiscovery.Model;

namespace Raldano.RootServiceDiscovery.Service
{
    public class RootServiceDiscoveryService : IDisposable
    {
        private static readonly Regex Path = new Regex("^(?<kind>services|registries)/(?<id>[^/]+)/(?<what>address|name|type|description|properties)$");
        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath;
        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

        /// <param name="address">The base path it answers on, such as http://127.0.0.1:8081/v1.</param>
        public RootServiceDiscoveryService(string address)
        {
            Address = address.TrimEnd('/');
            basePath = new Uri(Address).AbsolutePath.Trim('/');
            listener.Prefixes.Add(Address + "/");
        }

        public string Address { get; }

        /// <summary>Enters a service; with an API version, the address answered for that version only.</summary>
        public void AddService(ServiceId serviceId, string address, string apiVersion = null, Dictionary<string, string> properties = null)
        {
            entries[Key("services", serviceId.ToString(), apiVersion)] = new Entry(address, serviceId.ToString(), "service", properties);
        }

        public void AddRegistry(RegistryId registryId, string address, string type, Dictionary<string, string> properties = null)
        {
            entries[Key("registries", registryId.ToString(), null)] = new Entry(address, registryId.ToString(), type, properties);
        }

        /// <summary>Starts with the services given as ServiceId=address arguments, for example ServiceDiscoveryService=http://127.0.0.1:8500.</summary>
        public static void Main(string[] args)
        {
            using (var service = new RootServiceDiscoveryService(args.Length > 0 ? args[0] : "http://127.0.0.1:8081/v1"))
            {
                foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
                {
                    service.AddService((ServiceId)Enum.Parse(typeof(ServiceId), pair[0]), pair[1]);
                }
                service.Start();
                Console.WriteLine("Root service discovery listening on " + service.Address + "; press Enter to stop.");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "RootServiceDiscoveryService" }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static string Key(string kind, string id, string apiVersion) => kind + "/" + id + (apiVersion == null ? "" : "@" + apiVersion);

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
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            path = path.StartsWith(basePath) ? path.Substring(basePath.Length).Trim('/') : path;
            var status = 200;
            object result = null;
            var match = Path.Match(path);
            if (path == "version")
            {
                result = new StringValue("1");
            }
            else if (path != "health")
            {
                var apiVersion = context.Request.QueryString["apiVersion"];
                Entry entry = null;
                if (!match.Success || !(entries.TryGetValue(Key(match.Groups["kind"].Value, match.Groups["id"].Value, apiVersion), out entry)
                    || entries.TryGetValue(Key(match.Groups["kind"].Value, match.Groups["id"].Value, null), out entry)))
                {
                    status = 404;
                    result = $"Nothing is known at '{path}'.";
                }
                else
                {
                    switch (match.Groups["what"].Value)
                    {
                        case "address": result = new Address(entry.Address); break;
                        case "name": result = new StringValue(entry.Name); break;
                        case "type": result = new StringValue(entry.Type); break;
                        case "description": result = new StringValue(entry.Name + " " + entry.Type); break;
                        default: result = entry.Properties; break;
                    }
                }
            }
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private class Entry
        {
            public Entry(string address, string name, string type, Dictionary<string, string> properties)
            {
                Address = address;
                Name = name;
                Type = type;
                Properties = properties ?? new Dictionary<string, string>();
            }

            public string Address { get; }

            public string Name { get; }

            public string Type { get; }

            public Dictionary<string, string> Properties { get; }
        }
    }
}
