using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Property setting for classes that raise their own PropertyChanged event: the value is stored in
    /// its field and the event raised when it differs from the stored one.
    /// </summary>
    public static class NotifyPropertyChangedExtensions
    {
        public static bool SetProperty<T>(this INotifyPropertyChanged sender, PropertyChangedEventHandler propertyChanged, ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            propertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        /// <summary>
        /// As above; <paramref name="onChanged"/> runs after the event when the value changed.
        /// </summary>
        public static bool SetProperty<T>(this INotifyPropertyChanged sender, PropertyChangedEventHandler propertyChanged, ref T field, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!sender.SetProperty(propertyChanged, ref field, value, propertyName))
            {
                return false;
            }

            onChanged?.Invoke();
            return true;
        }

        /// <summary>
        /// Raises the event for the property, unchanged as it may be (a binding reads the value back).
        /// </summary>
        public static void RaisePropertyChanged(this INotifyPropertyChanged sender, PropertyChangedEventHandler propertyChanged, string propertyName)
        {
            propertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }
    }
}
