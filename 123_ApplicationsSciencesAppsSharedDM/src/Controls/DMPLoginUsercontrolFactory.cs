/*
 * Creates login controls, each wired to a new login view model built from the synchronization
 * context and login model given to this factory's constructor.
 */
using System.Threading;
using System.Windows.Controls;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	public sealed class DMPLoginUserControlFactory : IDMPLoginUserControlFactory
	{
		public DMPLoginUserControlFactory(SynchronizationContext synchronizationContext, IDMPLoginModel dmpLoginModel)
		{
			SynchronizationContext = synchronizationContext;
			DMPLoginModel = dmpLoginModel;
		}

		public UserControl CreateLoginControl(object dataContext = null)
		{
			// Each call builds a new view model, so no two controls share one view model, though
			// all share the same login model.
			var newLoginDataContext = new DMPLoginUserViewModel(SynchronizationContext, DMPLoginModel);

			return new DMPLoginUserControl(newLoginDataContext);
		}

		private SynchronizationContext SynchronizationContext { get; }

		private IDMPLoginModel DMPLoginModel { get; }
	}
}
