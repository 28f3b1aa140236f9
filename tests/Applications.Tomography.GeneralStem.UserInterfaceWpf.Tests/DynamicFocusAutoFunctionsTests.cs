/*
 * Runs the auto-focus and auto-eucentric commands of the dynamic-focus view model on an offline
 * STEM instrument. It waits for each command through the instrument lock: the lock is released
 * when a series ends. It then checks how far focus and stage Z moved and counts the acquisitions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.Tomography.GeneralStem.UserInterfaceWpf.Model;
using Applications.Tomography.GeneralStem.UserInterfaceWpf.ViewModels.DynamicFocus;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.Tomography.GeneralStem.UserInterfaceWpf.Tests
{
    public class DynamicFocusAutoFunctionsTests
    {
        [Fact]
        public void The_auto_focus_and_auto_eucentric_commands_run_their_series_to_the_end_on_the_offline_instrument()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Stem, new ConfigHelper()))
            {
                var column = provider.CreateInstrument().Column;
                var locks = new InstrumentLockService();
                var status = new StatusUpdateService();
                var messages = new List<string>();
                status.StatusUpdatePosted += (s, e) => messages.Add(e.Message);
                // Both status channels feed one list, so the "done" messages and the acquisition
                // messages can be found in the same place.
                status.MessageReported += (s, e) => messages.Add(e.Message);
                var unlocked = new AutoResetEvent(false);
                // The commands run in the background, so the test waits for the lock to be
                // released. An AutoResetEvent resets after each successful wait, so the second
                // wait needs a second release.
                locks.LockStateChanged += (s, e) => { if (!locks.IsLocked()) unlocked.Set(); };
                var task = new DynamicFocusTask(new MicroscopeService(provider), new TaskExecutionService(provider), locks, status);
                // The first constructor argument is passed as null.
                var viewModel = new DynamicFocusAutoFunctionsViewModel(null, task, locks);

                var focus = column.Optics.Projection.StemFocus;
                viewModel.AutoFocusCommand.Execute(null);
                Assert.True(unlocked.WaitOne(TimeSpan.FromMinutes(2)));
                Assert.True(messages.Contains("Auto focus done."), string.Join(" / ", messages));
                // The focus change in units of 1e-6 must be a whole number no larger than 2; for
                // example, a 2e-6 change gives 2.
                var steps = (column.Optics.Projection.StemFocus - focus) / 1e-6;
                Assert.InRange(steps, -2.001, 2.001);
                Assert.Equal(Math.Round(steps), steps, 6);

                var z = column.Stage.Position.Z;
                Assert.True(viewModel.AutoEucentricCommand.CanExecute(null));
                viewModel.AutoEucentricCommand.Execute(null);
                Assert.True(unlocked.WaitOne(TimeSpan.FromMinutes(2)));
                Assert.Contains("Auto eucentric done.", messages);
                // Auto eucentric may move stage Z by at most 4e-6 in either direction.
                Assert.InRange(column.Stage.Position.Z - z, -4.001e-6, 4.001e-6);
                // Ten acquisitions in total, written as five times two, are expected across both
                // commands.
                Assert.Equal(5 * 2, messages.FindAll(m => m.StartsWith("Acquiring")).Count);
            }
        }
    }
}
