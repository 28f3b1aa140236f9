/*
 * Relays to synchronous delegates that take a parameter. Execute runs the delegate through the
 * context with Send, so the caller waits for it, and RaiseCanExecuteChanged posts the event
 * without waiting. Both run inline when the caller is already on the context, or when there is
 * none. There is no guard against a second run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// Command that relays Execute and CanExecute to delegates; added conditions must all hold too.
    /// </summary>
    public class RelayCommand<T> : IRelayCommand<T>, IDisposable
    {
        private readonly SynchronizationContext synchronizationContext;
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;
        private readonly List<Func<bool>> conditions = new List<Func<bool>>();
        private readonly List<IDisposable> disposables = new List<IDisposable>();

        /// <summary>On the synchronization context of the creating thread.</summary>
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null) : this(SynchronizationContext.Current, execute, canExecute)
        {
        }

        /// <summary>
        /// A null context makes every call run on the calling thread.
        /// </summary>
        public RelayCommand(SynchronizationContext synchronizationContext, Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.synchronizationContext = synchronizationContext;
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter must be a T, or null when T is a reference type. The added conditions
        /// ignore it and must all hold.
        /// </summary>
        public bool CanExecute(object parameter)
            => (canExecute?.Invoke((T)parameter) ?? true) && conditions.All(condition => condition());

        /// <summary>
        /// Send blocks the calling thread until the delegate has run on the context.
        /// </summary>
        public void Execute(object parameter) => OnContext(() => execute((T)parameter), send: true);

        /// <summary>
        /// Post only queues the event, so handlers run after this call returns when the caller is
        /// on another thread.
        /// </summary>
        public void RaiseCanExecuteChanged() => OnContext(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty), send: false);

        public void AddCanExecuteCondition(Func<bool> condition) => conditions.Add(condition);

        public void AddDisposable(IDisposable disposable) => disposables.Add(disposable);

        public void Dispose()
        {
            disposables.ForEach(disposable => disposable.Dispose());
            disposables.Clear();
        }

        private void OnContext(Action action, bool send)
        {
            // The check compares the current context with the stored one. When they match, the
            // action runs inline, which keeps Send from waiting on its own thread.
            if (synchronizationContext == null || SynchronizationContext.Current == synchronizationContext)
            {
                action();
            }
            else if (send)
            {
                synchronizationContext.Send(_ => action(), null);
            }
            else
            {
                synchronizationContext.Post(_ => action(), null);
            }
        }
    }
}
