using System;
using Prism.Mvvm;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A bindable view model that knows whether its view is the active one, and tells its subclasses
    /// and listeners when that changes.
    /// </summary>
    public abstract class ActiveAwareViewModelBase : BindableBase
    {
        private bool isActive;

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
    }
}
