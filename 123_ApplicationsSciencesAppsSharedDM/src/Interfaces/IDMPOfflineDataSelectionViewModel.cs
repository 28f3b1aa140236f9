/*
 * What an offline data selection view binds to: a tree of entity view models under Root, and
 * settable selections for project, entity and entity item. Read-only selections cover experiment,
 * workflow, workstep and dataset. It also carries show flags, a message area, a nullable result,
 * and commands for refresh, portal, adding a dataset, OK and cancel.
 */
using System.Collections.ObjectModel;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPOfflineDataSelectionViewModel : IDMPDataSelectionViewModel
    {
        LoadingViewModel Loading { get; }

        DMPOfflineEntityViewModel Root { get; }

        DMPOfflineEntityViewModel SelectedProject { get; set; }

        bool ShowSelectedProject { get; set; }

        ObservableCollection<DMPOfflineEntityViewModel> SelectedEntities { get; }

        DMPOfflineEntityViewModel SelectedEntity { get; set; }

        DMPOfflineEntityViewModel SelectedExperiment { get; }

        DMPOfflineEntityViewModel SelectedWorkflow { get; }

        DMPOfflineEntityViewModel SelectedWorkstep { get; }

        DMPOfflineEntityViewModel SelectedEntityItem { get; set; }

        bool ShowSelectedEntityItem { get; set; }

        DMPOfflineEntityViewModel SelectedDataset { get; }

        string PortalToolTip { get; }

        bool ShowMessage { get; }

        string Message { get; }

        bool? Result { get; }

        IAsyncRelayCommand RefreshCommand { get; }

        IAsyncRelayCommand PortalCommand { get; }

        IRelayCommand AddDatasetCommand { get; }

        IRelayCommand OKCommand { get; }

        IRelayCommand CancelCommand { get; }

        /// <summary>
        /// Raised to open the add-dataset dialog, with that dialog's view model as the
        /// notification.
        /// </summary>
        InteractionRequest<DMPOfflineAddDatasetViewModel> AddDatasetRequest { get; }
    }
}
