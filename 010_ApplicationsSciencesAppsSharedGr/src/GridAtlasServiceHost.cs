/*
 * Runs the grid atlas gRPC server for a process. Start parses the command line, creates the
 * instrument through an OmpInstrumentProvider, builds the local atlas, screening, cassette and
 * test image services, binds four gRPC adapters to them on one port and starts the server. Dispose
 * undoes this in reverse: it waits for the server to shut down, then disposes the cassette service
 * and finally the instrument provider. The parsed flags and the address are exposed as properties.
 */
using System;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Applications.SciencesAppsShared.GridAtlas.Service.AutoloaderCassette;
using Applications.SciencesAppsShared.GridAtlas.Service.SampleTestImage;
using Applications.SciencesAppsShared.GridAtlas.Service.ScreeningDataCheck;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Helpers;
using Grpc.Core;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// The grid atlas service as its program runs it: reads the command-line keys, creates the
    /// services over the instrument that the instrument provider hands out (the offline instrument
    /// with UseOffline), and serves them over gRPC on IpAddress:Port until disposed.
    /// </summary>
    public sealed class GridAtlasServiceHost : IDisposable
    {
        /// <summary>
        /// Used when no address or port key is on the command line.
        /// </summary>
        public const string DefaultIpAddress = "127.0.0.1";
        public const int DefaultPort = 50051;

        /// <summary>
        /// Shared by all hosts; used to log the address and bound port on Start.
        /// </summary>
        private static readonly ILogMessage Log = new LogMessage(nameof(ServiceGrpc), typeof(GridAtlasServiceHost));

        /// <summary>
        /// Owns the instrument and is disposed last in Dispose.
        /// </summary>
        private readonly OmpInstrumentProvider _instrumentProvider;
        private readonly AutoloaderCassetteServiceLocal _cassetteService;
        private readonly Server _server;

        /// <summary>
        /// Private so that a host is obtained only through Start, which starts the server right
        /// after construction.
        /// </summary>
        private GridAtlasServiceHost(string[] args)
        {
            // For a key K and an argument K followed by abc, GetValue returns abc; with no
            // argument starting with K it returns null.
            ClientId = GetValue(args, CmdLineKeys.ClientIdKey);
            // A flag counts only when an argument equals its key exactly, ignoring case.
            UseOffline = HasKey(args, CmdLineKeys.UseOffline);
            UseCategorization = HasKey(args, CmdLineKeys.UseCategorization);
            UseSimulation = HasKey(args, CmdLineKeys.UseSimulation);
            UseGeneratedSimulationImages = HasKey(args, CmdLineKeys.UseGeneratedSimulationImages);
            AutomateColumnValves = HasKey(args, CmdLineKeys.AutomateColumnValves);
            Address = GetValue(args, CmdLineKeys.IpAddressKey) ?? DefaultIpAddress;
            // Kept as text; null falls back to DefaultPort below, otherwise int.Parse throws
            // FormatException on non-numeric text.
            var port = GetValue(args, CmdLineKeys.PortKey);

            // The instrument mode is fixed to Tem; UseOffline chooses which instrument the
            // provider creates.
            _instrumentProvider = new OmpInstrumentProvider(UseOffline, InstrumentMode.Tem, new ConfigHelper());
            var instrument = _instrumentProvider.CreateInstrument();

            var statusUpdateService = new StatusUpdateService();
            // An empty or missing client id falls back to GridAtlas as the second ApplicationInfo
            // value.
            var applicationInfo = new ApplicationInfo("GridAtlas.Service", string.IsNullOrEmpty(ClientId) ? "GridAtlas" : ClientId);
            var atlasDataService = new AtlasDataServiceXml(statusUpdateService, applicationInfo);
            // The screening data service is built on the atlas data service, so both use the same
            // status service and application info.
            var screeningDataCheckService = new ScreeningDataCheckServiceLocal(new ScreeningDataServiceXml(atlasDataService));
            // Kept in a field so Dispose can dispose it; it works on the created instrument's
            // sample loader.
            _cassetteService = new AutoloaderCassetteServiceLocal(instrument.SampleLoader);
            SampleTestImageService = new SampleTestImageServiceLocal();

            // Each BindService registers one adapter over its local service; the single port
            // listens on Address without TLS.
            _server = new Server
            {
                Services =
                {
                    ScreeningDataCheckSvc.BindService(new ScreeningDataCheckServiceImpl(screeningDataCheckService)),
                    ScreeningSetupSvc.BindService(new ScreeningSetupServiceImpl(atlasDataService, new DirectoryHelper())),
                    AutoloaderCassetteSvc.BindService(new AutoloaderCassetteServiceImpl(_cassetteService)),
                    SampleTestImageServiceSvc.BindService(new SampleTestImageServiceImpl(SampleTestImageService))
                },
                Ports = { new ServerPort(Address, port == null ? DefaultPort : int.Parse(port), ServerCredentials.Insecure) }
            };
        }

        /// <summary>
        /// Null when the client id key was not given.
        /// </summary>
        public string ClientId { get; }
        public bool UseOffline { get; }
        public bool UseCategorization { get; }
        public bool UseSimulation { get; }
        public bool UseGeneratedSimulationImages { get; }
        public bool AutomateColumnValves { get; }
        public string Address { get; }

        /// <summary>
        /// The port the service listens on (the one picked by the system when Port=0 was given).
        /// </summary>
        public int Port => _server.Ports.First().BoundPort;

        /// <summary>
        /// The same instance the SampleTestImageServiceSvc adapter wraps, so code in this process
        /// and gRPC clients see one shared service.
        /// </summary>
        public SampleTestImageServiceLocal SampleTestImageService { get; }

        /// <summary>
        /// Construction does not listen yet; the server starts here, and Port is read only
        /// afterwards so the log shows the bound port.
        /// </summary>
        public static GridAtlasServiceHost Start(string[] args)
        {
            var host = new GridAtlasServiceHost(args);
            host._server.Start();
            Log.Developer1.Information($"Grid atlas service started on {host.Address}:{host.Port}");
            return host;
        }

        private static bool HasKey(string[] args, string key)
        {
            // An argument with a value after the key does not count as the flag.
            return args.Any(arg => string.Equals(arg, key, StringComparison.OrdinalIgnoreCase));
        }

        private static string GetValue(string[] args, string key)
        {
            // The first argument that starts with the key wins; the rest of that argument after
            // the key is the value.
            var arg = args.FirstOrDefault(a => a.StartsWith(key, StringComparison.OrdinalIgnoreCase));
            return arg?.Substring(key.Length);
        }

        public void Dispose()
        {
            // Blocks until the server has shut down, so the services are disposed only after it
            // stops serving them.
            _server.ShutdownAsync().Wait();
            // Disposed before the provider, since it works on the instrument's sample loader.
            _cassetteService.Dispose();
            _instrumentProvider.Dispose();
        }
    }
}
