/*
 * Extension methods that gate a relay command on an instrument lock or a busy state. Each adds a
 * CanExecute condition, then subscribes to the source's change event so the command raises
 * CanExecuteChanged and the UI re-queries it. The subscribe and unsubscribe lambdas go to
 * Associate, and its result is handed to the command through AddDisposable. Both return the same
 * command so calls can be chained.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus;
using Rendario.Applications.Common.Services;
using System;
using System.Windows.Input;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    public static class RelayCommandExtensions
    {
        public static T WithLockService<T>(this T relayCommand, IInstrumentLockService instrumentLockService, Func<bool> lockCondition = null)
            where T: ICommand, IModifyRelayCommand, IRaiseCanExecuteChanged
        {
            if(lockCondition == null)
            {
                relayCommand.AddCanExecuteCondition(() => !instrumentLockService.IsLocked());
            }
            else
            {
                // The lock only blocks when lockCondition returns true; if it returns false, the
                // command stays enabled even while the service is locked.
                relayCommand.AddCanExecuteCondition(() => !lockCondition() || !instrumentLockService.IsLocked());
            }

            relayCommand.AddDisposable(instrumentLockService.Associate(
                x => x.LockStateChanged += handleLockStateChanged,
                x => x.LockStateChanged -= handleLockStateChanged));

            return relayCommand;

            // A named local function gives += and -= the same delegate, so removal matches the
            // added handler.
            void handleLockStateChanged(object sender, EventArgs e) => relayCommand.RaiseCanExecuteChanged();
        }

        public static T WithBusyStateController<T>(this T relayCommand, IBusyStatusController busyStateController)
         where T : ICommand, IModifyRelayCommand, IRaiseCanExecuteChanged
        {
            relayCommand.AddCanExecuteCondition(() => !busyStateController.IsBusy);

            relayCommand.AddDisposable(busyStateController.Associate(
                x => x.IsBusyChanged += handleIsBusyChanged,
                x => x.IsBusyChanged -= handleIsBusyChanged));

            return relayCommand;

            // The bool argument is ignored; the added condition reads IsBusy again.
            void handleIsBusyChanged(object sender, bool e) => relayCommand.RaiseCanExecuteChanged();
        }
    }
}
