using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Xunit;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Tests
{
    public class RelayCommandTests
    {
        private sealed class BusyStatusController : IBusyStatusController
        {
            public bool IsBusy { get; private set; }

            public IDisposable AcquireBusyLock(string description) => throw new NotSupportedException();

            public event EventHandler<bool> IsBusyChanged;

            public void SetBusy(bool busy)
            {
                IsBusy = busy;
                IsBusyChanged?.Invoke(this, busy);
            }

            public bool HasSubscribers => IsBusyChanged != null;
        }

        [Fact]
        public void BusyStateBlocksCommandAndReRaisesCanExecuteUntilDisposed()
        {
            var executed = 0;
            var raised = 0;
            var busy = new BusyStatusController();
            var command = new RelayCommand(null, () => executed++).WithBusyStateController(busy);
            command.CanExecuteChanged += (s, e) => raised++;

            Assert.True(command.CanExecute(null));
            busy.SetBusy(true);
            Assert.Equal(1, raised);
            Assert.False(command.CanExecute(null));
            busy.SetBusy(false);
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, executed);

            command.Dispose();
            Assert.False(busy.HasSubscribers);
        }
    }
}
