/*
 * Base for view models that keeps property values in a dictionary keyed by property name.
 * GetProperty and SetProperty find their key through CallerMemberName. SetProperty stores a value
 * only when it differs from the current one, calls optional pre and post hooks, and then raises
 * PropertyChanged. The Dispatcher is stored the same way, and it also ties into the disposal stack
 * through its base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.Dispose;

namespace Core.Shared.Utilities.MVVM
{
    public abstract class ViewModelBase : DisposableObjectBase, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Reading this before any constructor has set it throws InvalidOperationException, because
        /// it is read with throwWhenNotSet set to true.
        /// </summary>
        protected IDispatcher Dispatcher { get => GetProperty<IDispatcher>(true); private set => SetProperty(value); }

        private Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        protected ViewModelBase()
        {
        }

        protected ViewModelBase(IDispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        protected ViewModelBase(IDisposeStack disposeStack) : base(disposeStack)
        {
        }

        protected ViewModelBase(IDisposeStack disposeStack, IDispatcher dispatcher) : base(disposeStack)
        {
            Dispatcher = dispatcher;
        }

        /// <summary>
        /// When no value has been stored under the name, it throws if throwWhenNotSet is true and
        /// otherwise returns defaultValue, not default(T).
        /// </summary>
        protected T GetProperty<T>(bool throwWhenNotSet = false, T defaultValue = default(T), [CallerMemberName]string propertyName = null)
        {
            var propertyValue = GetPropertyValue<T>(propertyName);
            if(!propertyValue.Item1 && throwWhenNotSet)
            {
                throw new InvalidOperationException($"{propertyName} has no value set!");
            }
            return !propertyValue.Item1 ? defaultValue : propertyValue.Item2;
        }

        protected void SetProperty<T>(T newValue, Action<(T, T)> pre = null, Action<(T, T)> post = null, [CallerMemberName]string propertyName = null)
        {
            SetProperty(newValue, (x, y) => Equals(x, y), pre, post, propertyName);
        }

        /// <summary>
        /// The pre hook always runs, even when the value turns out unchanged, and gets default(T)
        /// as the old value if nothing has been stored yet. The comparer is only used when a value
        /// exists, so the first set always stores the value and raises the event. Example: the
        /// stored value is 5 and the call is SetProperty(5); pre runs, then the method returns
        /// without storing, running post or raising an event.
        /// </summary>
        protected void SetProperty<T>(T newValue, Func<T, T, bool> comparer, Action<(T, T)> pre = null, Action<(T, T)> post = null, [CallerMemberName]string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("propertyName can not be null or empty", nameof(propertyName));
            }

            var oldValue = GetPropertyValue<T>(propertyName);

            pre?.Invoke((oldValue.Item2, newValue));

            if (oldValue.Item1 && comparer(oldValue.Item2, newValue))
            {
                return;
            }

            // The post hook runs after the value is stored and before listeners are notified.
            Properties[propertyName] = newValue;
            post?.Invoke((oldValue.Item2, newValue));

            RaisePropertyChangedEvent(propertyName);
        }

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// By the INotifyPropertyChanged convention, an empty property name tells listeners that
        /// all properties may have changed.
        /// </summary>
        protected void RaiseAllPropertiesChangedEvent()
        {
            RaisePropertyChangedEvent(string.Empty);
        }

        /// <summary>
        /// Casts the stored object to T. If the value was stored under the same name as a different
        /// type, the cast throws InvalidCastException.
        /// </summary>
        private (bool, T) GetPropertyValue<T>(string propertyName)
        {
            return Properties.ContainsKey(propertyName)
                ? (true, (T)Properties[propertyName])
                : (false, default(T));
        }
    }
}
