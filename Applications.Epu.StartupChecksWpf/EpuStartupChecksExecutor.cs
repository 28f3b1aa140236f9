using System;
using Applications.SciencesAppsShared.DecisionService.StartupChecks;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using Applications.SciencesAppsShared.Types.Helpers;
using Grpc.Core;
using JalsaFen.Core.Utilities.Interfaces;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.Epu.StartupChecksWpf
{
    /// <summary>
    /// EPU's start-up checks: the common ones, then the decision service, the initialization of the last screening
    /// session through the grid atlas service (at the app setting AtlasServiceAddress, the address that the atlas module
    /// joins), once that service answers or a minute has passed, and the camera offload service and DMP (which set the DMP mode
    /// that the DMP module loads in).
    /// </summary>
    public class EpuStartupChecksExecutor : StartupChecksExecutor
    {
        public const string ApplicationName = "EPU";

        /// <summary>
        /// How long the checks wait for the grid atlas service to answer.
        /// </summary>
        public static readonly TimeSpan AtlasServiceStartTimeout = TimeSpan.FromMinutes(1);

        private static readonly ILogMessage Log = new LogMessage("StartupChecks", typeof(EpuStartupChecksExecutor));

        private readonly Channel atlasServiceChannel;

        public EpuStartupChecksExecutor(IFolderBrowserRequestService folderBrowserRequestService, IStartupChecksRunner startupChecksRunner,
            IMicroscopeService microscopeService, IDirectoryAccessChecker directoryAccessChecker, IConfigHelper configHelper, IProcessHelper processHelper,
            ICalibrationService calibrationService, IMicroscopeImagingContextProxy microscopeImagingContextProxy, IAllowedCamerasHelper allowedCamerasHelper,
            IOmpInstrumentProvider ompInstrumentProvider)
            : base(folderBrowserRequestService, startupChecksRunner, ApplicationType.Epu, microscopeService, directoryAccessChecker, configHelper,
                processHelper, calibrationService, microscopeImagingContextProxy, allowedCamerasHelper, ompInstrumentProvider)
        {
            var address = configHelper.GetStringFromAppSettings(AtlasModuleBase.AtlasServiceAddressSetting);
            atlasServiceChannel = new Channel(string.IsNullOrEmpty(address) ? AtlasModuleBase.DefaultAtlasServiceAddress : address, ChannelCredentials.Insecure);
        }

        protected override void LoadStartupChecksList()
        {
            AddStartupCheck(new DecisionServiceStartupCheck(new DecisionServiceStartupCheckHelper(ConfigHelper)));

            try
            {
                atlasServiceChannel.ConnectAsync(DateTime.UtcNow + AtlasServiceStartTimeout).Wait();
            }
            catch (AggregateException e)
            {
                // The session check then reports the service as not reachable; a retry asks it again.
                Log.Developer1.Warning("The grid atlas service at {0} does not answer: {1}", atlasServiceChannel.Target, e.InnerException?.Message);
            }
            AddStartupCheck(new LastAcquiredScreeningSessionInitializationCheck(null,
                new ScreeningDataCheckServiceRemote(new ScreeningDataCheckClientProxy(new ScreeningDataCheckSvc.ScreeningDataCheckSvcClient(atlasServiceChannel)))));

            // The DMP module's checks come last: their helpers stand in the DMP module's user-interface assembly.
            AddStartupCheck(new COSStartupCheck(new COSStartupCheckHelper(), MicroscopeService, ApplicationName));
            AddStartupCheck(new DMPStartupCheck(new DMPStartupCheckHelper(), ApplicationName));
        }
    }
}
