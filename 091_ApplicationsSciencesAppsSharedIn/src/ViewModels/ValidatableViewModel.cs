using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A view model that checks the values given to its properties and keeps, for each property,
    /// the error of the last value refused, which the view shows.
    /// </summary>
    public abstract class ValidatableViewModel : ViewModelBase, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        protected ValidatableViewModel(SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => errors.Any();

        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName != null && errors.TryGetValue(propertyName, out var error)
                ? new[] { error }
                : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Runs the check of a property's new value: a refused value records the error that
        /// <paramref name="error"/> tells, an accepted one clears the property's error. With
        /// <paramref name="notifyRefusal"/> a refusal also raises PropertyChanged, so the view
        /// shows the value that is kept.
        /// </summary>
        protected bool ValidateProperty(string propertyName, Func<bool> validation, Func<string> error, bool notifyRefusal = false)
        {
            if (validation())
            {
                if (errors.Remove(propertyName))
                {
                    OnErrorsChanged(propertyName);
                }

                return true;
            }

            errors[propertyName] = error();
            OnErrorsChanged(propertyName);
            if (notifyRefusal)
            {
                RaisePropertyChanged(propertyName);
            }

            return false;
        }

        protected bool ValidateProperty(string propertyName, Func<bool> validation, string error, bool notifyRefusal = false)
        {
            return ValidateProperty(propertyName, validation, () => error, notifyRefusal);
        }

        protected void ClearAllErrors()
        {
            var propertyNames = errors.Keys.ToList();
            errors.Clear();
            propertyNames.ForEach(OnErrorsChanged);
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
