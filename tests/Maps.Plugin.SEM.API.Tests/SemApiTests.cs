/*
 * Checks how the SEM plugin API passes host-supplied functions to plug-ins. The host registers
 * reads and actions on MicroscopeState, SemTileSetInfo and ExternalAutoFunctionsService and
 * injects them with SemApi.InjectDynamicHandlers. Plug-ins then reach those functions through
 * SemApi.Current.
 */
using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services;
using Maps.Plugin.SEM.API.Types;
using Rendario.Applications.Perseus.Base.Types;
using Xunit;

namespace Maps.Plugin.SEM.API.Tests
{
    public class SemApiTests
    {
        /// <summary>
        /// A test auto function whose instances all share one static Id. It applies to any tile set
        /// except Guid.Empty, and Execute drives the stage to its own Center through the injected
        /// common actions.
        /// </summary>
        private class DriveToCenter : ExternalAutoFunction
        {
            public static readonly Guid FunctionId = Guid.NewGuid();
            public readonly Position Center = new Position();

            public override Guid Id => FunctionId;
            public override AutoFunctionFrequency AutoFunctionFrequency => default;
            public override bool ForTileSet(Guid tileSetId) => tileSetId != Guid.Empty;
            public override void Execute(Guid tilesetId) => CommonActions.DriveStage(Center);
        }

        [Fact]
        public void TheHostsInjectedHandlersServeThePluginsThroughSemApi()
        {
            var state = new MicroscopeState();
            // Before the host registers its reads, a state query throws NotImplementedException.
            Assert.Throws<NotImplementedException>(() => state.GetMicroscopeModel());

            // The host's part: its reads and actions go in, then plug-ins reach them through SemApi.Current.
            var driven = new List<Position>();
            state.RegisterStateReads(() => 15000, () => "model");
            var tileSets = new SemTileSetInfo();
            tileSets.RegisterSemTileSetReads(id => 2.5);
            var autoFunctions = new ExternalAutoFunctionsService();
            autoFunctions.RegisterExternalAutoFunction(new DriveToCenter());
            // The drive action is driven.Add, so each DriveStage call leaves its position in the
            // list; the imaging action just returns "image".
            autoFunctions.InjectCommonAutoFunctionActions(new CommonAutoFunctionActions(driven.Add, (center, resolution, reduced, dwell) => "image"));
            SemApi.InjectDynamicHandlers(state, tileSets, autoFunctions);

            var api = SemApi.Current;
            Assert.Equal(15000, api.State.GetCurrentElectronBeamVoltageInV());
            Assert.Equal(2.5, api.SemTileSetInfo.GetDwellTimeInMicroSeconds(Guid.NewGuid()));
            var tileSet = Guid.NewGuid();
            // No function is expected here although one was registered on autoFunctions above, and
            // the registration below succeeds despite the shared Id.
            Assert.Empty(api.ExternalAutoFunctionsService.GetExternalAutoFunctions(tileSet));

            var function = new DriveToCenter();
            api.ExternalAutoFunctionsService.RegisterExternalAutoFunction(function);
            // A second instance carries the same static Id, so it is refused.
            Assert.Throws<InvalidOperationException>(() => api.ExternalAutoFunctionsService.RegisterExternalAutoFunction(new DriveToCenter()));
            Assert.Empty(api.ExternalAutoFunctionsService.GetExternalAutoFunctions(Guid.Empty));
            Assert.Same(function, Assert.Single(api.ExternalAutoFunctionsService.GetExternalAutoFunctions(tileSet)));
            function.Execute(tileSet);
            Assert.Same(function.Center, Assert.Single(driven));
        }
    }
}
