namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using JalsaFen.Core.Utilities.Dispose;

    /// <summary>
    /// An ViewModelBase and DataModelBase with synchronized properties.
    /// INotifyPropertyChanged implementation without direct backing fields.
    /// </summary>
    public abstract class NotifyPropertyChangedBase : DisposableObjectBase, INotifyPropertyChanged
    {
#pragma warning disable SA1600 // Elements should be documented
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore SA1600 // Elements should be documented

        /// <summary>
        /// Values are keyed by property name and boxed as object; a name must always be read with
        /// the type it was stored with.
        /// </summary>
        private Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        private const string NoPropertyNameMessage = "propertyName can not be null or empty";

        /// <summary>
        /// Creates a new instance of the <see cref="NotifyPropertyChangedBase"/> class.
        /// </summary>
        protected NotifyPropertyChangedBase() { }

        /// <summary>
        /// Gets a property value. It will be synchronized between all clients of this instance.
        /// </summary>
        /// <remarks>
        /// It is guaranteed that every time you try to access a property that you've never set in this session, the getDefaultValue function will be called.
        /// If the value returned by that function is non null, the value for your property will be this value.
        /// You are allowed to access a property only in a getter. The setter calls an event implicitly.
        /// </remarks>
        /// <example>
        /// <code>
        /// T t;
        /// get
        /// {
        ///     t = GetProperty(() => false);
        ///     return t;
        /// }
        /// set
        /// {
        ///     SetProperty(value);
        /// }
        /// </code>
        /// </example>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="getDefaultValue">Gets called the first time a property is accessed. It expects a function which provides
        /// a default value for the property.</param>
        /// <param name="propertyName">The name of the property which is accessed.</param>
        /// <returns>The stored value of the property, or its default value.</returns>
        protected T GetProperty<T>(Func<T> getDefaultValue = null, [CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name; an explicit null or empty
            // name throws.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException($"{NoPropertyNameMessage}", nameof(propertyName));
            }

            var val = TryGetProperty<T>(propertyName);
            if (!val.success)
            {
                // Without a default provider, an unset property yields default(T) and nothing is
                // stored.
                if (getDefaultValue == null)
                {
                    return default(T);
                }

                return SetDefaultValue();
            }

            // When a provider exists, a stored null counts as unset, so the provider runs again
            // and replaces it. Non-nullable value types always return the stored value.
            if (val.prop != null || getDefaultValue == null)
            {
                return val.prop;
            }

            return SetDefaultValue();

            T SetDefaultValue()
            {
                // Stores the provider's value without raising PropertyChanged, so the first read
                // never notifies.
                var defaultProp = getDefaultValue();
                Properties[propertyName] = defaultProp;
                return defaultProp;
            }
        }

        /// <summary>
        /// Sets a property value. It will be synchronized between all clients of this instance. The setter calls <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="newValue">The new value of the property.</param>
        /// <param name="pre">Called if the old value does not equal the new value with the (oldValue, newValue) parameter, before the actual property value is set.</param>
        /// <param name="post">Called if the old value does not equal the new value with the (oldValue, newValue) parameter, after the actual property value has been set.</param>
        /// <param name="propertyName">The name of the property which is set.</param>
        protected void SetProperty<T>(T newValue, Action<(T oldValue, T newValue)> pre = null, Action<(T oldValue, T newValue)> post = null, [CallerMemberName] string propertyName = null)
        {
            // The static object.Equals treats two nulls as equal and otherwise calls the first
            // value's Equals override.
            SetProperty(newValue, (x, y) => Equals(x, y), pre, post, propertyName);
        }

        /// <summary>
        /// Sets a property value. It will be synchronized between all clients of this instance. The setter calls <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="newValue">The new value of the property.</param>
        /// <param name="comparer">A comparer to compare values with.</param>
        /// <param name="pre">Called if the old value does not equal the new value with the (oldValue, newValue) parameter, before the actual property value is set.</param>
        /// <param name="post">Called if the old value does not equal the new value with the (oldValue, newValue) parameter, after the actual property value has been set.</param>
        /// <param name="propertyName">The name of the property which is set.</param>
        protected void SetProperty<T>(T newValue, Func<T, T, bool> comparer, Action<(T oldValue, T newValue)> pre = null, Action<(T oldValue, T newValue)> post = null, [CallerMemberName] string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException($"{NoPropertyNameMessage}", nameof(propertyName));
            }

            var val = TryGetProperty<T>(propertyName);

            // The comparer is only consulted for a stored value. The first set always stores and
            // notifies, even when newValue equals default(T).
            if (val.success && comparer(val.prop, newValue))
            {
                return;
            }

            // For a never-set property, oldValue is default(T) in both callbacks.
            pre?.Invoke((val.prop, newValue));

            // pre runs before the store, post after it, and PropertyChanged last.
            Properties[propertyName] = newValue;

            post?.Invoke((val.prop, newValue));

            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Resets a property as if there never has been a value. It calls PropertyChanged.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void ResetProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException($"{NoPropertyNameMessage}", nameof(propertyName));
            }

            // Notifies even when nothing was stored; the next GetProperty calls the default
            // provider again.
            Properties.Remove(propertyName);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// You may call it when you implicitly change a property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Signals to the CollectionViewSource that all properties has changed.
        /// </summary>
        protected void RaiseAllPropertiesChanged()
        {
            // WPF treats an empty property name as a change of all properties.
            RaisePropertyChanged(string.Empty);
        }

        private (bool success, T prop) TryGetProperty<T>(string propertyName)
        {
            if (Properties.TryGetValue(propertyName, out var prop))
            {
                // Throws InvalidCastException when the name was stored with an incompatible type.
                return (true, (T)prop);
            }

            return (false, default(T));
        }
    }
}
