using System.ComponentModel;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A view model whose inputs are partly in a popup that a button opens.
    /// </summary>
    public interface IPopupButtonViewModel : INotifyPropertyChanged
    {
        bool IsPopupOpen { get; set; }

        void ClosePopup();

        /// <summary>
        /// Opens the popup when an input in it holds an error, so the user sees it.
        /// </summary>
        void OpenPopupIfNecessary();
    }
}
