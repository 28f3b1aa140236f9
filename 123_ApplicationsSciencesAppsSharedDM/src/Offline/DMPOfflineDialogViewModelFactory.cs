/*
 * Builds the offline variants of the login, logout and data-selection view models, passing each of
 * them the dependencies the factory received once. The data-selection view model also gets the
 * caller's session and dataset type provider, and it reads DMPGeneralSettings.PortalURL when it is
 * created.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using System.Threading;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public class DMPOfflineDialogViewModelFactory : IDMPDialogViewModelFactory
    {
        private IDMPLoginUserControlFactory LoginUserControlFactory
            { get; }

        private IDMPLoginModel LoginModel
            { get; }

        private IDMPEntities DMPEntities
            { get; }

        private IDMPPortalLauncher DMPPortalLauncher
            { get; }

        private SynchronizationContext SynchronizationContext
            { get; }

        public DMPOfflineDialogViewModelFactory(SynchronizationContext synchronizationContext,
            IDMPLoginUserControlFactory loginUserControlFactory, IDMPLoginModel loginModel,
            IDMPEntities dmpEntities, IDMPPortalLauncher dmpPortalLauncher)
        {
            // Four dependencies go through ThrowWhenNull, while the portal launcher is stored as
            // given.
            SynchronizationContext =
                synchronizationContext.ThrowWhenNull(nameof(synchronizationContext));
            LoginUserControlFactory =
                loginUserControlFactory.ThrowWhenNull(nameof(loginUserControlFactory));
            LoginModel = loginModel.ThrowWhenNull(nameof(loginModel));
            DMPEntities = dmpEntities.ThrowWhenNull(nameof(dmpEntities));

            DMPPortalLauncher = dmpPortalLauncher;
        }

        /// <summary>
        /// Login gets the synchronization context, control factory and login model, and logout
        /// needs only the login model.
        /// </summary>
        public IDMPLoginViewModel CreateLoginViewModel()
            => new DMPOfflineLoginViewModel(SynchronizationContext, LoginUserControlFactory, LoginModel);

        public IDMPLogoutViewModel CreateLogoutViewModel()
            => new DMPOfflineLogoutViewModel(LoginModel);

        /// <summary>
        /// Each call builds a new instance. The portal URL is read from the settings at this point,
        /// so PortalCommand's availability follows the setting's value at creation time.
        /// </summary>
        public IDMPDataSelectionViewModel CreateDataSelectionViewModel(IDMPSession dmpSession, string sessionName,
            IDMPDatasetTypeProvider datasetTypeProvider)
            => new DMPOfflineDataSelectionViewModel(SynchronizationContext, dmpSession, DMPEntities,
                datasetTypeProvider, DMPPortalLauncher, DMPGeneralSettings.PortalURL);
    }
}
