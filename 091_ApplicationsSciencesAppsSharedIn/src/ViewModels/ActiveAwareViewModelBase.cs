using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A view model that knows whether its view is the active one, and tells its subclasses
    /// and listeners when that changes.
    /// </summary>
    public abstract class ActiveAwareViewModelBase : ViewModelBase
    {
        private bool isActive;

        protected ActiveAwareViewModelBase()
            : base(null)
        {
        }

        protected ActiveAwareViewModelBase(SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
        }

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (SetProperty(ref isActive, value))
                {
                    OnIsActiveChanged();
                }
            }
        }

        protected virtual void OnIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stores the value in its field and raises PropertyChanged when it differs.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
