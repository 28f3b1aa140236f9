/*
 * Checks that a RelayCommand bound to a BusyStatusController cannot execute while any busy lock is
 * held. It raises CanExecuteChanged only when the busy state flips, and stops reacting once
 * disposed.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Xunit;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Tests
{
    public class RelayCommandTests
    {
        [Fact]
        public void BusyStateBlocksCommandAndReRaisesCanExecuteUntilDisposed()
        {
            var executed = 0;
            var raised = 0;
            var busy = new BusyStatusController();
            var command = new RelayCommand(null, () => executed++).WithBusyStateController(busy);
            command.CanExecuteChanged += (s, e) => raised++;

            Assert.True(command.CanExecute(null));
            var moving = busy.AcquireBusyLock("moving stage");
            var acquiring = busy.AcquireBusyLock("acquiring");
            // Two locks, one event: only the change from idle to busy raises it.
            Assert.Equal(1, raised);
            Assert.False(command.CanExecute(null));
            moving.Dispose();
            // With one lock still held, the controller stays busy.
            Assert.False(command.CanExecute(null));
            acquiring.Dispose();
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, executed);
            // Releasing the last lock raised the second event; executing the command raised none.
            Assert.Equal(2, raised);

            command.Dispose();
            // After Dispose the command no longer hears busy changes, so the count stays at 2.
            busy.AcquireBusyLock("after").Dispose();
            Assert.Equal(2, raised);
        }
    }
}
