/*
 * Works like the parameterless asynchronous command, but it passes the parameter on. CanExecute
 * casts the parameter for the delegate, and Execute casts it for ExecuteAsync. IsExecuting blocks
 * a second run until the awaited delegate finishes or throws. CanExecuteChanged is raised inline
 * on the given context, or when none was given, and is posted to that context otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// An asynchronous command with a parameter; it cannot execute while it runs.
    /// </summary>
    public sealed class AsyncRelayCommand<T> : IAsyncRelayCommand<T>, IDisposable
    {
        private readonly SynchronizationContext synchronizationContext;
        private readonly Func<T, Task> execute;
        private readonly Func<T, bool> canExecute;
        private readonly List<Func<bool>> conditions = new List<Func<bool>>();
        private readonly List<IDisposable> disposables = new List<IDisposable>();

        public AsyncRelayCommand(SynchronizationContext synchronizationContext, Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            this.synchronizationContext = synchronizationContext;
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsExecuting { get; private set; }

        /// <summary>
        /// The cast needs a T, or null when T is a reference type. A wrong type throws
        /// InvalidCastException, and null for a value type throws NullReferenceException. The added
        /// conditions take no parameter.
        /// </summary>
        public bool CanExecute(object parameter)
            => !IsExecuting && (canExecute?.Invoke((T)parameter) ?? true) && conditions.All(condition => condition());

        /// <summary>
        /// The parameter is cast before the run starts, so a bad parameter throws before
        /// IsExecuting is set.
        /// </summary>
        public async void Execute(object parameter) => await ExecuteAsync((T)parameter);

        public async Task ExecuteAsync(T parameter)
        {
            // The flag is set before the raise, so a bound control re-queries and finds the
            // command blocked.
            IsExecuting = true;
            RaiseCanExecuteChanged();
            try
            {
                await execute(parameter);
            }
            finally
            {
                IsExecuting = false;
                // This runs in finally, so the command is enabled again after a failed run too.
                RaiseCanExecuteChanged();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            // With a null context the event is raised on whatever thread finishes the await.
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
            // The list is cleared, so a second Dispose releases nothing twice.
            disposables.ForEach(disposable => disposable.Dispose());
            disposables.Clear();
        }
    }
}
