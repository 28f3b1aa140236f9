/*
 * Drives the startup check executor and runner against instrument providers and records the events
 * they raise. The first test makes the executor's checks fail by pointing TEMP, the offline
 * instrument's storage root, at a folder that does not exist. It then answers the executor's
 * folder request and expects a rerun to pass. The second test expects the runner to stop at a
 * failing server compatibility check, and expects an optional feature's warning to also allow
 * Ignore. The class captures TEMP and the offline provider at construction, and Dispose restores
 * TEMP and disposes the provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using Applications.SciencesAppsShared.Types.Helpers;
using JalsaFen.Core.Utilities.Process;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Tests
{
    public sealed class StartupChecksTests : IDisposable
    {
        /// <summary>The application's executor, as an application derives it, with no checks of its own.</summary>
        private sealed class ApplicationChecksExecutor : StartupChecksExecutor
        {
            /// <summary>
            /// Passes the Epu application type, real helper objects and an empty list of allowed
            /// cameras, so only the base executor's own setup is tested.
            /// </summary>
            public ApplicationChecksExecutor(IFolderBrowserRequestService folders, IStartupChecksRunner runner, IMicroscopeService microscope, IOmpInstrumentProvider provider)
                : base(folders, runner, ApplicationType.Epu, microscope, new DirectoryAccessChecker(), new ConfigHelper(), new ProcessHelper(),
                       new CalibrationService(), new MicroscopeImagingContextProxy(), new AllowedCamerasHelper(new string[0]), provider)
            {
            }

            /// <summary>
            /// The application adds no checks, so only the checks the base executor itself loads
            /// run.
            /// </summary>
            protected override void LoadStartupChecksList()
            {
            }
        }

        /// <summary>An application's check of an optional feature that is not reachable yet.</summary>
        private sealed class UnreachableFeatureCheck : CheckWithDependencies, IOptionalFeatureStartupCheck
        {
            /// <summary>
            /// Reports that a retry is needed, so the feature counts as not ready yet.
            /// </summary>
            public bool RetryNeeded => true;

            /// <summary>
            /// A warning result, not an error, is what lets the runner offer Ignore.
            /// </summary>
            public override ResultDescription Perform() => new ResultDescription("Feature", ResultDescription.VerificationResult.Warning, null, "not reachable");
        }

        /// <summary>
        /// Read once when the instance is built, before any test changes TEMP, so Dispose can put
        /// back the original value.
        /// </summary>
        private readonly string temp = Environment.GetEnvironmentVariable("TEMP");
        private readonly OmpInstrumentProvider provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper());

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TEMP", temp);
            provider.Dispose();
        }

        [Fact]
        public void Executor_ShowsAFailingCheckAsFailed_AndPassesOnceTheUserChoosesAFolder()
        {
            // The offline instrument's root storage path is TEMP: point it at a folder that is not there.
            var missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // TEMP must be changed before the executor is built and its checks are loaded, so that
            // they see the missing folder.
            Environment.SetEnvironmentVariable("TEMP", missing);
            var folders = new FolderBrowserRequestService();
            var executor = new ApplicationChecksExecutor(folders, new StartupChecksRunner(), new MicroscopeService(provider), provider);
            StartupCheckEventArgs shown = null;
            var progress = new List<int>();
            var passed = 0;
            executor.CheckExecuted += (s, e) => shown = e;
            executor.CheckProgressChanged += (s, e) => progress.Add(e.Progress);
            executor.ChecksPassed += (s, e) => passed++;
            // The checks must be loaded before ExecuteStartupChecks runs.
            executor.LoadStartupChecks();

            Assert.False(executor.ExecuteStartupChecks());
            // shown holds the arguments of the last CheckExecuted event, which carry exactly one
            // result: the failed check.
            var failed = Assert.Single(shown.Results);
            Assert.Equal("Error", failed.Result.ToString());
            Assert.Contains(missing, failed.Description);
            // A failed required check offers only Retry and Quit, without Ignore.
            Assert.Equal(Response.Retry | Response.Quit, shown.AllowedResponse);
            // Eight checks report progress as 100·k/8, cut down to an integer: 12.5 gives 12, 37.5
            // gives 37, and so on up to 100.
            Assert.Equal(new[] { 12, 25, 37, 50, 62, 75, 87, 100 }, progress);
            Assert.Equal(0, passed);

            // From now on, each folder request is answered with the real temp folder, which
            // exists, so the failing check can recover.
            folders.FolderPathRequested += (s, e) => e.Path = Path.GetTempPath();
            shown = null;
            Assert.True(executor.ExecuteStartupChecks());
            // When every check passes, no CheckExecuted event is raised, and ChecksPassed fires
            // once.
            Assert.Null(shown);
            Assert.Equal(1, passed);
        }
    
        [Fact]
        public void Runner_RunsTheServerCheckFirst_SkipsTheChecksBehindIt_AndLetsTheUserIgnoreAWarning()
        {
            // No microscope is connected here, so the online server check fails.
            using (var online = new OmpInstrumentProvider(false, InstrumentMode.Tem, new ConfigHelper()))
            {
                var runner = new StartupChecksRunner();
                StartupCheckEventArgs shown = null;
                runner.CheckExecuted += (s, e) => shown = e;
                // The two dependent checks are added before the server check, yet the test expects
                // only the server check's result, because the runner runs that check first and
                // skips the ones behind it.
                runner.AddStartupCheck(new EnergyFilterCheck());
                runner.AddStartupCheck(new InstrumentStateCheck());
                runner.AddStartupCheck(new InstrumentServerCompatibilityCheck(online));

                Assert.False(runner.RunStartupChecks());
                // The result is named after the check's class.
                Assert.Equal(nameof(InstrumentServerCompatibilityCheck), Assert.Single(shown.Results).Name);
                Assert.Equal(Response.Retry | Response.Quit, shown.AllowedResponse);

                // A separate runner holds only the optional check, so its outcome is not mixed
                // with the server failure.
                var optional = new StartupChecksRunner();
                optional.CheckExecuted += (s, e) => shown = e;
                optional.AddStartupCheck(new UnreachableFeatureCheck());
                Assert.False(optional.RunStartupChecks());
                // Unlike the server failure, a warning from an optional feature adds Ignore to the
                // allowed responses.
                Assert.Equal(Response.Retry | Response.Ignore | Response.Quit, shown.AllowedResponse);
            }
        }
    }
}
