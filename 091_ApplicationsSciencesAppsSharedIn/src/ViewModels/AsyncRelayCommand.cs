/*
 * Wraps an asynchronous delegate as a command that blocks itself while it runs. ExecuteAsync sets
 * IsExecuting and raises CanExecuteChanged before it awaits the delegate, then clears the flag and
 * raises the event again in finally, so bound controls turn off for the run and back on even when
 * the delegate throws. The event runs inline on the given context, or when no context was given;
 * otherwise it is posted to that context. Dispose releases the added disposables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// Relays Execute to an asynchronous delegate; CanExecute holds while no run is going on, the
    /// delegate allows it and every added condition holds. CanExecuteChanged is raised on the given
    /// context.
    /// </summary>
    public sealed class AsyncRelayCommand : IAsyncRelayCommand, IDisposable
    {
        private readonly SynchronizationContext synchronizationContext;
        private readonly Func<Task> execute;
        private readonly Func<bool> canExecute;
        /// <summary>
        /// Extra conditions take no parameter and are checked after the delegate. All stops at the
        /// first false, and an empty list holds.
        /// </summary>
        private readonly List<Func<bool>> conditions = new List<Func<bool>>();
        private readonly List<IDisposable> disposables = new List<IDisposable>();

        public AsyncRelayCommand(SynchronizationContext synchronizationContext, Func<Task> execute, Func<bool> canExecute = null)
        {
            this.synchronizationContext = synchronizationContext;
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsExecuting { get; private set; }

        /// <summary>
        /// The parameter is ignored. A null canExecute counts as true.
        /// </summary>
        public bool CanExecute(object parameter) => !IsExecuting && (canExecute?.Invoke() ?? true) && conditions.All(condition => condition());

        /// <summary>
        /// ICommand's Execute can return no task, so callers that must await the run or catch its
        /// exception call ExecuteAsync.
        /// </summary>
        public async void Execute(object parameter) => await ExecuteAsync();

        public async Task ExecuteAsync()
        {
            // The flag is set before the raise, so handlers that query CanExecute see false.
            IsExecuting = true;
            RaiseCanExecuteChanged();
            try
            {
                await execute();
            }
            finally
            {
                IsExecuting = false;
                RaiseCanExecuteChanged();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            // Post returns at once, so a handler on another thread runs later, not before this
            // call returns.
            if (synchronizationContext == null || SynchronizationContext.Current == synchronizationContext)
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                synchronizationContext.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            }
        }

        public void AddCanExecuteCondition(Func<bool> condition) => conditions.Add(condition);

        public void AddDisposable(IDisposable disposable) => disposables.Add(disposable);

        public void Dispose()
        {
            // The list is cleared, so a second Dispose disposes nothing again.
            disposables.ForEach(disposable => disposable.Dispose());
            disposables.Clear();
        }
    }
}
