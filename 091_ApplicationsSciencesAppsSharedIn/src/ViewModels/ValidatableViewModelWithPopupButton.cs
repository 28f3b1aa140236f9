using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A validatable view model with a popup of inputs: the popup opens by itself when one of its fields holds an
    /// error.
    /// </summary>
    public abstract class ValidatableViewModelWithPopupButton : ValidatableViewModel, IPopupButtonViewModel
    {
        protected ValidatableViewModelWithPopupButton(SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
        }

        /// <summary>
        /// The properties whose inputs stand in the popup.
        /// </summary>
        protected abstract IReadOnlyCollection<string> ValidatableFieldsInPopup { get; }

        public bool IsPopupOpen
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public virtual void ClosePopup()
        {
            IsPopupOpen = false;
        }

        public virtual void OpenPopupIfNecessary()
        {
            if (ValidatableFieldsInPopup.Any(field => GetErrors(field)?.Cast<object>().Any() == true))
            {
                IsPopupOpen = true;
            }
        }
    }
}
