/*
 * Drives a dialog in which the user walks a project, experiment, workflow and workstep hierarchy
 * to pick a dataset, and can create a new dataset under the current workstep. SelectedEntities
 * works as a breadcrumb. Picking a project restarts it, picking a non-dataset item appends and
 * opens that item, and opening an earlier entry trims everything after it. SelectedEntity is the
 * level whose items are shown and SelectedEntityItem the item picked within it; the three change
 * handlers keep these in step and refresh command availability. OK stores the picked dataset and
 * sets Result, after which UpdateDMPSessionAsync writes the chosen path into a session, and on the
 * first idle of the loading tracker the incoming session's ids reopen the same path automatically.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Core.Shared.DMPProxies.DMPv2.Models.Properties;
using Core.Shared.Utilities.Extensions;
using Rendario.Applications.Common.Logging;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public class DMPOfflineDataSelectionViewModel : ViewModelBase, IDMPOfflineDataSelectionViewModel
    {
        private static ILogMessage Log
            { get; } =
            new LogMessage(Constants.OriginatorId, typeof(DMPOfflineDataSelectionViewModel));

        private IDMPEntities DMPEntities
            { get; }

        private IDMPDatasetTypeProvider DMPDatasetTypeProvider
            { get; }

        private IDMPPortalLauncher DMPPortalLauncher
            { get; }

        private string PortalURL
            { get; }

        /// <summary>
        /// Holds the ids of the caller's session for the one-time auto-selection in OnLoadingIdle.
        /// The same instance is given to Root and is reset once that auto-selection has read it.
        /// </summary>
        private IDMPSession AutoSelectDMPSession
            { get; } = new DMPSession();

        /// <summary>
        /// Clears and hides Message after a 10-second delay; each error path sets Message and
        /// ShowMessage and then calls Defer on it.
        /// </summary>
        private DeferredAction HideMessage
            { get; }



        public object Content
            { get; set; }

        public string Title
            { get; set; } = Strings.string_Title_SelectDataset;

        public LoadingViewModel Loading
            { get; }

        public DMPOfflineEntityViewModel Root
            { get; }

        /// <summary>
        /// Setting a project restarts the breadcrumb through HandleNewSelectedProject, and setting
        /// null empties it.
        /// </summary>
        public DMPOfflineEntityViewModel SelectedProject
        {
            get => GetProperty<DMPOfflineEntityViewModel>();

            set => SetProperty<DMPOfflineEntityViewModel>
                (value, null, (x) => HandleNewSelectedProject(x));
        }

        public bool ShowSelectedProject
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        /// <summary>
        /// The level whose children are being browsed. When it is set to an entry already in
        /// SelectedEntities, HandleNewSelectedEntity drops the entries after it.
        /// </summary>
        public DMPOfflineEntityViewModel SelectedEntity
        {
            get => GetProperty<DMPOfflineEntityViewModel>();

            set => SetProperty<DMPOfflineEntityViewModel>
                (value, null, (x) => HandleNewSelectedEntity(x));
        }

        /// <summary>
        /// These three are found by scanning the breadcrumb for the first model of each kind, so
        /// each is null until that level has been opened.
        /// </summary>
        public DMPOfflineEntityViewModel SelectedExperiment
            => SelectedEntities.FirstOrDefault(x => x.Model is IDMPExperiment);

        public DMPOfflineEntityViewModel SelectedWorkflow
            => SelectedEntities.FirstOrDefault(x => x.Model is IDMPWorkflow);

        public DMPOfflineEntityViewModel SelectedWorkstep
            => SelectedEntities.FirstOrDefault(x => x.Model is IDMPWorkstep);

        /// <summary>
        /// Item picked inside the opened level. A non-dataset pick is opened as a new breadcrumb
        /// entry, while a dataset pick only makes OK available.
        /// </summary>
        public DMPOfflineEntityViewModel SelectedEntityItem
        {
            get => GetProperty<DMPOfflineEntityViewModel>();

            set => SetProperty<DMPOfflineEntityViewModel>
                (value, null, (x) => HandleNewSelectedEntityItem(x));
        }

        public bool ShowSelectedEntityItem
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        /// <summary>
        /// Set only by OK, to the picked item, and by Cancel, to null.
        /// </summary>
        public DMPOfflineEntityViewModel SelectedDataset
        {
            get => GetProperty<DMPOfflineEntityViewModel>();
            private set => SetProperty<DMPOfflineEntityViewModel>(value);
        }

        public string PortalToolTip
            => Strings.string_ToolTip_Portal.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName);

        public bool ShowMessage
        {
            get => GetProperty<bool>();
            private set => SetProperty<bool>(value);
        }

        public string Message
        {
            get => GetProperty<string>();
            private set => SetProperty<string>(value);
        }

        /// <summary>
        /// True after OK and false after Cancel; UpdateDMPSessionAsync acts only when it is true.
        /// </summary>
        public bool? Result
        {
            get => GetProperty<bool?>();
            private set => SetProperty<bool?>(value);
        }

        /// <summary>
        /// Breadcrumb of opened levels, ordered from the project downward; the Selected experiment,
        /// workflow and workstep are read from it.
        /// </summary>
        public ObservableCollection<DMPOfflineEntityViewModel> SelectedEntities
            { get; } = new ObservableCollection<DMPOfflineEntityViewModel>();

        public IAsyncRelayCommand RefreshCommand
            { get; }

        public IAsyncRelayCommand PortalCommand
            { get; }

        public IRelayCommand AddDatasetCommand
            { get; }

        public IRelayCommand OKCommand
            { get; }

        public IRelayCommand CancelCommand
            { get; }

        public InteractionRequest<DMPOfflineAddDatasetViewModel> AddDatasetRequest
            { get; }

        public DMPOfflineDataSelectionViewModel(SynchronizationContext synchronizationContext,
            IDMPSession dmpSession, IDMPEntities dmpEntities, IDMPDatasetTypeProvider dmpDatasetTypeProvider,
            IDMPPortalLauncher dmpPortalLauncher, string portalURL)
            : base(synchronizationContext)
        {
            // Filled from the caller's session through UpdateWith; the caller's own session object
            // is written to only in UpdateDMPSessionAsync.
            AutoSelectDMPSession.UpdateWith(dmpSession);

            DMPEntities = dmpEntities;
            DMPDatasetTypeProvider = dmpDatasetTypeProvider;
            DMPPortalLauncher = dmpPortalLauncher;
            PortalURL = portalURL;

            Loading = new LoadingViewModel(synchronizationContext);
            // OnLoadingIdle unsubscribes itself, so the auto-selection runs on the first Idle
            // only.
            Loading.Idle += OnLoadingIdle;

            Root = Disposable(new DMPOfflineEntityViewModel(SynchronizationContext,
                DMPRoot.Instance, DMPEntities, AutoSelectDMPSession, Loading));

            HideMessage = Disposable(new DeferredAction(() =>
            {
                Message = string.Empty;
                ShowMessage = false;
            }, TimeSpan.FromSeconds(10)));

            RefreshCommand = CreateCommand(RefreshAsync);
            // Portal needs a non-empty URL, AddDataset needs a workstep in the breadcrumb, and OK
            // needs a dataset as the picked item. These predicates are re-evaluated through
            // InvalidateCommands.
            PortalCommand = CreateCommand(OpenPortal, () => !string.IsNullOrEmpty(PortalURL));
            AddDatasetCommand = CreateCommand(AddDataset, () => CanAddDataset);
            OKCommand = CreateCommand(() => { SelectedDataset = SelectedEntityItem; Result = true; },
                () => SelectedEntityItem?.Model is IDMPDataset);
            CancelCommand = CreateCommand(() => { SelectedDataset = null; Result = false; });

            AddDatasetRequest = new InteractionRequest<DMPOfflineAddDatasetViewModel>();
        }

        /// <summary>
        /// Does nothing unless the dialog ended with OK. Otherwise it writes every level of the
        /// chosen path and the dataset into the given session synchronously and returns an already
        /// completed task.
        /// </summary>
        public Task UpdateDMPSessionAsync(IDMPSession dmpSession)
        {
            if (Result != true)
            {
                return Task.CompletedTask;
            }

            // Each level is read from the breadcrumb, so these lines rely on the full path down to
            // the workstep having been opened before OK was pressed.
            dmpSession.UpdateWithProject(SelectedProject.Model.Cast<IDMPProject>());
            dmpSession.UpdateWithExperiment(SelectedExperiment.Model.Cast<IDMPExperiment>());
            dmpSession.UpdateWithWorkflow(SelectedWorkflow.Model.Cast<IDMPWorkflow>());
            dmpSession.UpdateWithWorkstep(SelectedWorkstep.Model.Cast<IDMPWorkstep>());
            dmpSession.UpdateWithDataset(SelectedDataset.Model.Cast<IDMPDataset>());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Called after selection changes, because the AddDataset and OK predicates depend on the
        /// breadcrumb and on SelectedEntityItem.
        /// </summary>
        private void InvalidateCommands()
        {
            AddDatasetCommand.RaiseCanExecuteChanged();
            OKCommand.RaiseCanExecuteChanged();
        }

        private async Task OpenPortal()
        {
            // ConfigureAwait(true) resumes on the captured context, so the Message and ShowMessage
            // changes below run there.
            var result = await DMPPortalLauncher.LaunchDMPPortal().ConfigureAwait(true);
            if (result.Succeeded)
            {
                return;
            }

            Log.Developer1.Warning($"Can not launch DMP Portal in {DMPGeneralSettings.Browser}.{Environment.NewLine}" +
                $"{result.Message}");

            Message = Strings.string_CanNotLaunchPortal.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName,
                DMPGeneralSettings.Browser);
            ShowMessage = true;
            HideMessage.Defer();
        }

        private bool CanAddDataset
            => SelectedWorkstep != null;

        /// <summary>
        /// Opens the add-dataset dialog through AddDatasetRequest, passing the current workstep's
        /// item count. The dialog later calls NewDatasetDetailsProvidedAsync or
        /// AddDatasetCancelledAsync.
        /// </summary>
        private void AddDataset()
        {
            if (!CanAddDataset)
            {
                return;
            }

            var addDatasetViewModel = new DMPOfflineAddDatasetViewModel(SynchronizationContext,
                SelectedWorkstep.Items.Count)
            {
                OKTask = NewDatasetDetailsProvidedAsync,
                CancelTask = AddDatasetCancelledAsync
            };

            AddDatasetRequest.Raise(addDatasetViewModel);
        }

        private async Task NewDatasetDetailsProvidedAsync(DMPOfflineAddDatasetViewModel viewModel)
        {
            // The workstep can be gone from the breadcrumb by the time the dialog returns.
            if (SelectedWorkstep == null)
            {
                return;
            }

            // CreateDMPDataset reports any failure itself and returns null, so the new item is
            // looked up only when a dataset was created.
            if (await CreateDMPDataset(viewModel) is IDMPDataset dmpDataset)
            {
                await SelectDMPDataset(viewModel);
            }

            viewModel.Dispose();

            InvalidateCommands();
        }

        /// <summary>
        /// Creates the dataset under the current workstep with the entered name and description,
        /// and with a type name the type provider picks for that workstep's model.
        /// </summary>
        private async Task<IDMPDataset> CreateDMPDataset(DMPOfflineAddDatasetViewModel viewModel)
        {
            IDMPDataset dmpDataset = null;

            try
            {
                dmpDataset = await DMPEntities.Datasets.CreateDatasetAsync(
                    SelectedWorkstep.Model.Cast<IDMPWorkstep>(),
                    new DMPDataset
                    {
                        Name = viewModel.Name,
                        Description = viewModel.Description,
                        TypeName = DMPDatasetTypeProvider.GetTypeName(SelectedWorkstep.Model)
                    });

                // A null result is turned into an exception so it takes the same logging and
                // message path as a thrown failure; the method then returns null.
                if (dmpDataset == null)
                {
                    throw new InvalidOperationException("DMP did not create a new dataset");
                }
            }
            catch (Exception x)
            {
                Log.Developer1.Warning($"Can not create a new dataset.{Environment.NewLine}{x}");

                Message = Strings.string_CanNotAddDataset.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName);
                ShowMessage = true;
                HideMessage.Defer();
            }

            return dmpDataset;
        }

        /// <summary>
        /// Reloads the workstep's items so the new dataset is listed, then picks the first item
        /// whose name equals the entered name. Through HandleNewSelectedEntityItem this selects it
        /// as a dataset and enables OK, and no match leaves the selection unchanged.
        /// </summary>
        private async Task SelectDMPDataset(DMPOfflineAddDatasetViewModel viewModel)
        {
            try
            {
                await SelectedWorkstep.InvalidateItemsAsync();

                var item = SelectedWorkstep.Items.FirstOrDefault(x => x.Name == viewModel.Name);

                if (item != null)
                {
                    SelectedEntityItem = item;
                    ShowSelectedEntityItem = true;
                }
            }
            catch (Exception x)
            {
                Log.Developer1.Warning($"Can not retrieve the new dataset.{Environment.NewLine}{x}");

                Message = Strings.string_CanNotRetrieveNewDataset;
                ShowMessage = true;
                HideMessage.Defer();
            }
        }

        private Task AddDatasetCancelledAsync(DMPOfflineAddDatasetViewModel viewModel)
        {
            viewModel.Dispose();
            InvalidateCommands();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Clearing the project first empties the breadcrumb through HandleNewSelectedProject, and
        /// only then are the root items reloaded.
        /// </summary>
        private async Task RefreshAsync()
        {
            SelectedProject = null;
            SelectedEntity = null;
            SelectedEntityItem = null;

            await Root.InvalidateItemsAsync().ConfigureAwait(true);
        }

        private void HandleNewSelectedProject((DMPOfflineEntityViewModel previousItem,
            DMPOfflineEntityViewModel currentItem) args)
        {
            // The breadcrumb is rebuilt from scratch whenever the project changes. The entity and
            // item are cleared before the new project is added.
            SelectedEntities.Clear();

            SelectedEntity = null;
            SelectedEntityItem = null;

            if (args.currentItem == null)
            {
                return;
            }

            // Example: choosing project P leaves the breadcrumb as [P] with P opened.
            SelectedEntities.Add(args.currentItem);

            SelectedEntity = args.currentItem;

            InvalidateCommands();
        }

        private void HandleNewSelectedEntity((DMPOfflineEntityViewModel previousItem,
            DMPOfflineEntityViewModel currentItem) args)
        {
            // A dataset never becomes an opened level, and an entity that is not in the breadcrumb
            // leaves it untouched.
            if (args.currentItem == null || args.currentItem.Model is DMPDataset)
            {
                return;
            }

            int indexFirst = SelectedEntities.IndexOf(args.currentItem);

            if (indexFirst == -1)
            {
                return;
            }

            SelectedEntityItem = null;

            // Example: with the breadcrumb [P, E, W, S] and E opened, indexFirst is 1, so entries
            // are removed until two remain, giving [P, E].
            while (SelectedEntities.Count > indexFirst + 1)
            {
                SelectedEntities.RemoveAt(indexFirst + 1);
            }

            InvalidateCommands();
        }

        private void HandleNewSelectedEntityItem((DMPOfflineEntityViewModel previousItem,
            DMPOfflineEntityViewModel currentItem) args)
        {
            // Deselecting a dataset returns the opened level to the deepest breadcrumb entry, unless
            // the opened level is one in the breadcrumb.
            if (args.previousItem?.Model is DMPDataset && args.currentItem == null)
            {
                if (!SelectedEntities.Contains(SelectedEntity))
                {
                    // LastOrDefault yields null when the breadcrumb is empty.
                    SelectedEntity = SelectedEntities.LastOrDefault();
                }

                InvalidateCommands();

                return;
            }

            // A null pick, or a pick already in the breadcrumb, needs no change.
            if (args.currentItem == null || SelectedEntities.Contains(args.currentItem))
            {
                return;
            }

            // A dataset is a leaf. It stays selected as the item without being opened, and only
            // the commands' availability changes.
            if (args.currentItem.Model is DMPDataset)
            {
                InvalidateCommands();

                return;
            }

            // Example: with [P] and P opened, picking experiment E gives [P, E] with E opened, so
            // E's children are listed next.
            SelectedEntities.Add(args.currentItem);

            SelectedEntity = args.currentItem;

            InvalidateCommands();
        }

        private void OnLoadingIdle()
        {
            Loading.Idle -= OnLoadingIdle;

            // The ids are copied out before AutoSelectDMPSession is reset, so this method still
            // has them after the reset.
            var dmpSession = new DMPSession().UpdateWith(AutoSelectDMPSession);
            AutoSelectDMPSession.Reset();

            // A project the user already picked before loading went idle is left alone.
            if (SelectedProject != null)
            {
                return;
            }

            if (string.IsNullOrEmpty(dmpSession.ProjectId))
            {
                return;
            }

            DMPOfflineEntityViewModel projectItem;

            if ((projectItem = Root.Items.FirstOrDefault(x => x.Model.Id == dmpSession.ProjectId)) == null)
            {
                return;
            }

            // Setting the project opens it, so SelectedEntity now refers to the project.
            SelectedProject = projectItem;
            ShowSelectedProject = true;

            if (string.IsNullOrEmpty(dmpSession.ExperimentId))
            {
                return;
            }

            // Each match goes through HandleNewSelectedEntityItem, which opens that item, so the
            // next id is looked up among its children. An empty id stops the descent at that
            // level.
            SelectEntityItem(SelectedEntity.Items, dmpSession.ExperimentId);

            if (string.IsNullOrEmpty(dmpSession.WorkflowId))
            {
                return;
            }

            SelectEntityItem(SelectedEntity.Items, dmpSession.WorkflowId);

            if (string.IsNullOrEmpty(dmpSession.WorkstepId))
            {
                return;
            }

            SelectEntityItem(SelectedEntity.Items, dmpSession.WorkstepId);

            if (string.IsNullOrEmpty(dmpSession.DatasetId))
            {
                return;
            }

            SelectEntityItem(SelectedEntity.Items, dmpSession.DatasetId);
            ShowSelectedEntityItem = true;
        }

        /// <summary>
        /// Selects the first item whose model id equals the given id; if there is no match,
        /// SelectedEntityItem keeps its value.
        /// </summary>
        private void SelectEntityItem(System.Collections.Generic.IEnumerable<DMPOfflineEntityViewModel> items, string id)
        {
            var viewModel = items.FirstOrDefault(x => x.Model.Id == id);

            if (viewModel == null)
            {
                return;
            }

            SelectedEntityItem = viewModel;
        }
    }
}
