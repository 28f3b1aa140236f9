/*
 * Loads RuntimeChecksModule into a Unity container while an offline instrument is set on
 * OmpFactory for the test. It then checks that the resolved manager loads its two checks and
 * reports a violation when the instrument changes. A suspended check must hold its violation until
 * resumed, and nothing is reported after DisableChecksOnShutdown. Dispose releases the instrument
 * through OmpFactory.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.RuntimeChecksWpf;
using Microsoft.Practices.Unity;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Xunit;

namespace Applications.SciencesAppsShared.RuntimeChecksWpf.Tests
{
    public sealed class RuntimeChecksManagerTests : IDisposable
    {
        private readonly IInstrument instrument = OfflineInstrumentFactory.CreateOfflineInstrument();

        /// <summary>
        /// The instrument is set before the module loads, so the checks observe this instance.
        /// </summary>
        public RuntimeChecksManagerTests() => OmpFactory.SetInstrument(instrument);

        public void Dispose() => OmpFactory.DisposeInstrument();

        [Fact]
        public async System.Threading.Tasks.Task Module_ManagerReportsViolatedChecks_AndHoldsASuspendedOneUntilResumed()
        {
            var container = new UnityContainer();
            new RuntimeChecksModule(container).Initialize();
            var manager = container.Resolve<IRuntimeChecksManager>();
            // Two resolves give the same manager, so it is registered as a single instance.
            Assert.Same(manager, container.Resolve<IRuntimeChecksManager>());
            var senders = new List<object>();
            manager.OnRuntimeCheckViolated += (s, e) => senders.Add(s);

            Assert.True(await manager.LoadRuntimeChecksAsync());
            Assert.Equal(new[] { "InstrumentModeRuntimeCheck", "LensSeriesRuntimeCheck" }, manager.AvailableRuntimeChecks);
            Assert.Empty(senders);

            var projection = instrument.Column.Optics.Projection;
            var series = projection.MagnificationSeries;
            var resume = manager.SuspendRuntimeCheck("LensSeriesRuntimeCheck");
            // Flips the series to the other value so the suspended lens series check sees a
            // change.
            projection.MagnificationSeries = series == MagnificationSeries.Regular ? MagnificationSeries.LowMag : MagnificationSeries.Regular;
            Assert.Empty(senders);
            resume.Dispose();
            // Disposing the handle from SuspendRuntimeCheck resumes the check. The held violation
            // then arrives once, with the manager as sender.
            Assert.Equal(new object[] { manager }, senders);

            projection.MagnificationSeries = series;
            // The series is restored first, then the mode flips, which violates the instrument
            // mode check. Only that something was reported is asserted.
            instrument.Mode = instrument.Mode == InstrumentMode.Tem ? InstrumentMode.Stem : InstrumentMode.Tem;
            Assert.NotEmpty(senders);
            senders.Clear();

            manager.DisableChecksOnShutdown();
            // After DisableChecksOnShutdown, the same kind of mode flip is no longer reported.
            instrument.Mode = instrument.Mode == InstrumentMode.Tem ? InstrumentMode.Stem : InstrumentMode.Tem;
            Assert.Empty(senders);
        }
    }
}
