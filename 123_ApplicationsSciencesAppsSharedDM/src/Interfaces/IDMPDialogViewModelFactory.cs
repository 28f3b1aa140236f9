/*
 * Creates the view models for the login, logout and data selection dialogs; only data selection
 * takes a session, a session name and a dataset type provider.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPDialogViewModelFactory
    {
        IDMPLoginViewModel CreateLoginViewModel();

        IDMPLogoutViewModel CreateLogoutViewModel();

        IDMPDataSelectionViewModel CreateDataSelectionViewModel(IDMPSession dmpSession, string sessionName, IDMPDatasetTypeProvider datasetTypeProvider);
    }
}
