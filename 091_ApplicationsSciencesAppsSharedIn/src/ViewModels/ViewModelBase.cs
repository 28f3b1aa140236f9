using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// Base of the view models: properties kept by name that notify on change, work posted to the
    /// view's synchronization context, commands created on it, and what is disposed with the view model.
    /// </summary>
    public abstract class ViewModelBase : DisposableObjectBase, INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private readonly List<IRaiseCanExecuteChanged> commands = new List<IRaiseCanExecuteChanged>();

        protected ViewModelBase(SynchronizationContext synchronizationContext)
        {
            SynchronizationContext = synchronizationContext;
        }

        /// <summary>
        /// On the synchronization context of the creating thread.
        /// </summary>
        protected ViewModelBase() : this(SynchronizationContext.Current)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected SynchronizationContext SynchronizationContext { get; }

        protected T GetProperty<T>([CallerMemberName] string propertyName = null)
        {
            return properties.TryGetValue(propertyName, out var value) ? (T)value : default(T);
        }

        /// <summary>
        /// The stored value, or the default of the calling property's type while none is stored.
        /// </summary>
        protected dynamic GetProperty([CallerMemberName] string propertyName = null)
        {
            if (properties.TryGetValue(propertyName, out var value))
            {
                return value;
            }

            var type = GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.PropertyType;
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Forgets the stored value, so the property reads its default again, and tells listeners.
        /// </summary>
        protected void ResetProperty(string propertyName)
        {
            if (properties.Remove(propertyName))
            {
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// The stored value, or the given default while none is stored.
        /// </summary>
        protected T GetProperty<T>(Func<T> defaultValue, [CallerMemberName] string propertyName = null)
        {
            return properties.TryGetValue(propertyName, out var value) ? (T)value : defaultValue();
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the stored one;
        /// <paramref name="onValueChanging"/> gets the old and the new value before the event, <paramref name="afterAction"/>
        /// (which callers also name <paramref name="afterChange"/>, <paramref name="changed"/> or <paramref name="postAction"/>) after it.
        /// </summary>
        protected bool SetProperty<T>(T value, Action<(T oldValue, T newValue)> onValueChanging = null, Action<(T OldValue, T NewValue)> afterAction = null, [CallerMemberName] string propertyName = null, Action<(T oldValue, T newValue)> afterChange = null,
            Action<(T oldValue, T newValue)> changed = null, Action<(T Old, T New)> postAction = null)
        {
            var oldValue = GetProperty<T>(propertyName);
            if (properties.ContainsKey(propertyName) && EqualityComparer<T>.Default.Equals(oldValue, value))
            {
                return false;
            }

            properties[propertyName] = value;
            onValueChanging?.Invoke((oldValue, value));
            RaisePropertyChanged(propertyName);
            afterAction?.Invoke((oldValue, value));
            afterChange?.Invoke((oldValue, value));
            changed?.Invoke((oldValue, value));
            postAction?.Invoke((oldValue, value));
            return true;
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs; <paramref name="onChanged"/> runs after the event.
        /// </summary>
        protected bool SetProperty<T>(T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!SetProperty(value, (Action<(T oldValue, T newValue)>)null, null, propertyName))
            {
                return false;
            }

            onChanged?.Invoke();
            return true;
        }

        /// <summary>
        /// Stores the value under the given property's name and raises PropertyChanged when it differs.
        /// </summary>
        protected bool SetProperty<T>(T value, string propertyName)
        {
            return SetProperty(value, (Action<(T oldValue, T newValue)>)null, null, propertyName);
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Tells that all properties changed: WPF takes an empty property name so.
        /// </summary>
        protected void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Runs the action on the synchronization context, at once when already on it or when there is none.
        /// </summary>
        protected void Post(Action action)
        {
            if (SynchronizationContext == null || SynchronizationContext.Current == SynchronizationContext)
            {
                action();
            }
            else
            {
                SynchronizationContext.Post(_ => action(), null);
            }
        }

        /// <summary>
        /// Runs the action on the synchronization context: with <paramref name="synchronously"/>, at once when already on it
        /// (or when there is none) else waiting for it; without, always posted to it.
        /// </summary>
        protected void Post(Action action, bool synchronously)
        {
            if (synchronously)
            {
                Post(action);
            }
            else
            {
                (SynchronizationContext ?? new SynchronizationContext()).Post(_ => action(), null);
            }
        }

        /// <summary>
        /// Runs the action on the synchronization context and completes when it has run.
        /// </summary>
        protected Task PostAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>();
            Post(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>
        /// The commands created through this base, in the order of their creation.
        /// </summary>
        protected IEnumerable<IRaiseCanExecuteChanged> Commands => commands;

        private T Command<T>(T command) where T : class, IRaiseCanExecuteChanged, IDisposable
        {
            commands.Add(command);
            return Disposable(command);
        }

        protected IRelayCommand CreateCommand(Action execute, Func<bool> canExecute = null)
        {
            return Command(new RelayCommand(SynchronizationContext, execute, canExecute));
        }

        protected IRelayCommand<T> CreateCommand<T>(Action<T> execute, Func<T, bool> canExecute = null)
        {
            return Command(new RelayCommand<T>(SynchronizationContext, execute, canExecute));
        }

        protected IAsyncRelayCommand CreateCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            return Command(new AsyncRelayCommand(SynchronizationContext, execute, canExecute));
        }

        protected IAsyncRelayCommand<T> CreateCommand<T>(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            return Command(new AsyncRelayCommand<T>(SynchronizationContext, execute, canExecute));
        }
    }
}
