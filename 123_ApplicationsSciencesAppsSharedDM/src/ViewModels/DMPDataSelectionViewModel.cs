/*
 * Drives a dialog for browsing a DMP entity tree and picking a dataset, and can create a new
 * dataset under the selected workstep. SelectedProject, SelectedEntity and SelectedEntityItem are
 * linked through their change handlers. Those handlers keep SelectedEntities as the path from the
 * project down to the deepest chosen non-dataset entity. The session passed in is stored in
 * AutoSelectDMPSession and replayed when loading first goes idle, to preselect a stored path. OK
 * copies SelectedEntityItem into SelectedDataset and Cancel clears it; both then invoke their
 * callback and set Result.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;

using Core.Shared.Utilities.Extensions;

using Rendario.Applications.Common.Logging;

using Prism.Commands;
using Prism.Interactivity.InteractionRequest;

using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class DMPDataSelectionViewModel : ViewModelBase, INotification
    {
        public DMPDataSelectionViewModel(System.Threading.SynchronizationContext synchronizationContext,
                                         IDMPSession dmpSession,
                                         IDMPEntities dmpEntities,
                                         IDMPDatasetTypeProvider dmpDatasetTypeProvider,
                                         string portalURL) : base(synchronizationContext)
        {
            // AutoSelectDMPSession is updated with the incoming session before Root is built,
            // because Root receives that same instance; OnLoadingIdle reads it back and then
            // resets it.
            AutoSelectDMPSession.UpdateWith(dmpSession);
            DMPEntities = dmpEntities;
            DMPDatasetTypeProvider = dmpDatasetTypeProvider;
            PortalURL = portalURL;

            Loading = new LoadingViewModel(synchronizationContext);
            // Unsubscribed inside OnLoadingIdle on the first idle, so the stored path is applied
            // at most once.
            Loading.Idle += OnLoadingIdle;

            Root = new DMPEntityViewModel(SynchronizationContext,
                                     DMPRoot.Instance,
                                     DMPEntities,
                                     AutoSelectDMPSession,
                                     Loading);

            // Error handlers call Defer on this action, which clears the message and hides it
            // after the ten-second delay.
            HideMessage = new DeferredAction(() =>
            {
                Message = string.Empty;
                ShowMessage = false;
            },
            TimeSpan.FromSeconds(10.0));

            RefreshCommand = new DelegateCommand(async () => { await RefreshAsync(); },
                                                 () => { return true; });

            PortalCommand = new DelegateCommand(OpenPortal,
                                                () => { return !string.IsNullOrEmpty(PortalURL); });

            AddDatasetCommand = new DelegateCommand(AddDataset,
                                                    () => { return CanAddDataset; });

            // OK is enabled only while the current item's model is a dataset; InvalidateCommands
            // refreshes this after selection changes.
            OKCommand = new DelegateCommand(() =>
            {
                SelectedDataset = SelectedEntityItem;

                OKAction?.Invoke(this);
                Result = true;
            },
            () => { return SelectedEntityItem?.Model is IDMPDataset; });

            CancelCommand = new DelegateCommand(() =>
            {
                SelectedDataset = null;

                CancelAction?.Invoke(this);
                Result = false;
            },
            () => { return true; });

            AddDatasetRequest = new InteractionRequest<DMPAddDatasetViewModel>();
        }

        /// <summary>
        /// The IsDisposed check makes repeated disposal a no-op, and the timer and the entity tree
        /// are released only on managed disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                HideMessage.Dispose();
                Root.Dispose();
            }

            base.Dispose(disposing);
        }

        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPDataSelectionViewModel));

        #region INotification

        public object Content { get; set; }

        #endregion

        #region DMP

        private IDMPEntities DMPEntities { get; }

        private IDMPDatasetTypeProvider DMPDatasetTypeProvider { get;  }

        /// <summary>
        /// Holds the project/experiment/workflow/workstep/dataset ids to preselect; OnLoadingIdle
        /// resets it after reading it.
        /// </summary>
        private IDMPSession AutoSelectDMPSession { get; } = new DMPSession();

        private string PortalURL { get;  }

        #endregion

        #region entity tree

        /// <summary>
        /// The same instance is passed to Root, and its Idle event triggers the auto-selection.
        /// </summary>
        public LoadingViewModel Loading { get; }

        public DMPEntityViewModel Root { get; }

        public DMPEntityViewModel SelectedProject
        {
            get { return GetProperty<DMPEntityViewModel>(); }
            set { SetProperty(value, HandleNewSelectedProject); }
        }

        public bool ShowSelectedProject
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public DMPEntityViewModel SelectedEntity
        {
            get { return GetProperty<DMPEntityViewModel>(); }
            set { SetProperty(value, HandleNewSelectedEntity); }
        }

        /// <summary>
        /// Found by model type on the path; after choosing a project and then an experiment, for
        /// example, this returns the second entry and SelectedWorkflow returns null.
        /// </summary>
        public DMPEntityViewModel SelectedExperiment
        {
            get { return SelectedEntities.FirstOrDefault(x => x.Model is IDMPExperiment); }
        }

        public DMPEntityViewModel SelectedWorkflow
        {
            get { return SelectedEntities.FirstOrDefault(x => x.Model is IDMPWorkflow); }
        }

        public DMPEntityViewModel SelectedWorkstep
        {
            get { return SelectedEntities.FirstOrDefault(x => x.Model is IDMPWorkstep); }
        }

        /// <summary>
        /// Index 0 is the selected project, and each later entry is a child picked through
        /// SelectedEntityItem.
        /// </summary>
        public ObservableCollection<DMPEntityViewModel> SelectedEntities { get; } = new ObservableCollection<DMPEntityViewModel>();

        public DMPEntityViewModel SelectedEntityItem
        {
            get { return GetProperty<DMPEntityViewModel>(); }
            set { SetProperty(value, HandleNewSelectedEntityItem); }
        }

        public bool ShowSelectedEntityItem
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Written only by the OK command (set to SelectedEntityItem) and the Cancel command (set
        /// to null).
        /// </summary>
        public DMPEntityViewModel SelectedDataset
        {
            get { return GetProperty<DMPEntityViewModel>(); }
            private set { SetProperty(value); }
        }

        #endregion

        #region entity details

        public string Title { get; set; } = Strings.string_Title_SelectDataset;

        #endregion

        #region error/info message

        public bool ShowMessage
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public string Message
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        private DeferredAction HideMessage { get; }

        #endregion

        #region properties

        public bool? Result
        {
            get { return GetProperty<bool?>(); }
            private set { SetProperty(value); }
        }

        #endregion

        #region commands

        public DelegateCommand RefreshCommand { get;  }

        public DelegateCommand PortalCommand { get; }

        public DelegateCommand AddDatasetCommand { get;  }

        public DelegateCommand OKCommand { get; }

        public DelegateCommand CancelCommand { get; }

        #endregion

        #region actions

        public Action<DMPDataSelectionViewModel> OKAction { get; set; }

        public Action<DMPDataSelectionViewModel> CancelAction { get; set; }

        #endregion

        #region interaction request

        public InteractionRequest<DMPAddDatasetViewModel> AddDatasetRequest { get; }

        #endregion

        #region children

        /// <summary>
        /// Clearing the project first runs HandleNewSelectedProject, which empties the path before
        /// the tree reloads. Once auto-selection has run, the stored path is not applied again
        /// after a refresh, because OnLoadingIdle has already unsubscribed.
        /// </summary>
        private async Task RefreshAsync()
        {
            SelectedProject = null;
            SelectedEntity = null;
            SelectedEntityItem = null;
            await Root.InvalidateItemsAsync();
        }

        /// <summary>
        /// A project change always resets the path, the focused entity and the item. A null project
        /// returns before InvalidateCommands, so in that case the command states are not refreshed
        /// here.
        /// </summary>
        private void HandleNewSelectedProject((DMPEntityViewModel oldProject, DMPEntityViewModel newProject) args)
        {
            SelectedEntities.Clear();
            SelectedEntity = null;
            SelectedEntityItem = null;
            if (args.newProject == null)
            {
                return;
            }

            SelectedEntities.Add(args.newProject);
            SelectedEntity = args.newProject;

            InvalidateCommands();
        }

        /// <summary>
        /// Choosing an entity already on the path cuts off everything below it. With the path
        /// [project, experiment, workflow], choosing the experiment (index 1) removes entries while
        /// Count &gt; 2, which leaves [project, experiment]. Null, dataset and off-path entities
        /// leave the path as it is.
        /// </summary>
        private void HandleNewSelectedEntity((DMPEntityViewModel oldEntity, DMPEntityViewModel newEntity) args)
        {
            if (args.newEntity == null ||
                args.newEntity.Model is DMPDataset)
            {
                return;
            }

            int parentIndex = SelectedEntities.IndexOf(args.newEntity);
            if (parentIndex == -1)
            {
                return;
            }
            // Clearing the item first keeps a child from a deeper level from staying selected
            // after the path is cut.
            SelectedEntityItem = null;
            while (SelectedEntities.Count > parentIndex + 1)
            {
                SelectedEntities.RemoveAt(parentIndex + 1);
            }

            InvalidateCommands();
        }

        private void HandleNewSelectedEntityItem((DMPEntityViewModel oldEntityItem, DMPEntityViewModel newEntityItem) args)
        {
            // When a dataset is deselected, focus moves back to the deepest path level instead of
            // leaving SelectedEntity stale off the path; a level chosen on the path stays.
            if (args.oldEntityItem?.Model is DMPDataset &&
                args.newEntityItem == null)
            {
                if (!SelectedEntities.Contains(SelectedEntity))
                {
                    SelectedEntity = SelectedEntities.LastOrDefault();
                }
                InvalidateCommands();
                return;
            }

            // Null and items already on the path are ignored here.
            if (args.newEntityItem == null ||
                SelectedEntities.Contains(args.newEntityItem))
            {
                return;
            }
            // A dataset becomes the item but is never added to the path, so the path stops at its
            // workstep.
            if (args.newEntityItem.Model is DMPDataset)
            {
                InvalidateCommands();
                return;
            }

            // Any other item adds one level to the path and becomes the focused entity. Setting
            // SelectedEntity then runs HandleNewSelectedEntity, which finds the item at the last
            // index, clears SelectedEntityItem and removes nothing.
            SelectedEntities.Add(args.newEntityItem);
            SelectedEntity = args.newEntityItem;

            InvalidateCommands();
        }

        #endregion

        #region AddDataset

        /// <summary>
        /// Adding is possible only once a workstep is on the path.
        /// </summary>
        private bool CanAddDataset
        {
            get { return SelectedWorkstep != null; }
        }

        private void AddDataset()
        {
            if (!CanAddDataset)
            {
                return;
            }

            // The workstep's current child count numbers the default name; for example, two
            // existing items give "(3)".
            var addDatasetViewModel = new DMPAddDatasetViewModel(SelectedWorkstep.Items.Count)
            {
                OKAction = async x => await NewDatasetDetailsProvidedAsync(x),
                CancelAction = AddDatasetCancelled
            };
            AddDatasetRequest.Raise(addDatasetViewModel);
        }

        /// <summary>
        /// The workstep is checked again because the selection can change between raising the
        /// dialog and this callback.
        /// </summary>
        private async Task NewDatasetDetailsProvidedAsync(DMPAddDatasetViewModel viewModel)
        {
            if (SelectedWorkstep == null)
            {
                return;
            }

            // CreateDMPDataset handles its own failures and returns null, so selection is
            // attempted only after a successful create.
            IDMPDataset dataset = await CreateDMPDataset(viewModel);
            if (dataset != null)
            {
                await SelectDMPDataset(viewModel);
            }

            viewModel.Dispose();
            InvalidateCommands();
        }

        /// <summary>
        /// The dataset type name comes from DMPDatasetTypeProvider for the selected workstep's
        /// model. A null result from the service is turned into an exception so that it gets the
        /// same warning log and user message as a thrown error, and the method returns null on any
        /// failure. ConfigureAwait(true) resumes on the captured context before the message
        /// properties are set.
        /// </summary>
        private async Task<IDMPDataset> CreateDMPDataset(DMPAddDatasetViewModel viewModel)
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
                    }).ConfigureAwait(true);
                if (dmpDataset == null)
                {
                    throw new InvalidOperationException("DMP did not create a new dataset");
                }
            }
            catch (Exception ex)
            {
                Log.Developer1.Warning("Can not create a new dataset." + Environment.NewLine + ex);
                Message = Strings.string_CanNotAddDataset;
                ShowMessage = true;
                HideMessage.Defer();
            }

            return dmpDataset;
        }

        /// <summary>
        /// After the workstep's children are reloaded, the new dataset is looked up by name, so
        /// with duplicate names the first match wins. If no child matches, nothing is selected and
        /// no message is shown.
        /// </summary>
        private async Task SelectDMPDataset(DMPAddDatasetViewModel viewModel)
        {
            try
            {
                await SelectedWorkstep.InvalidateItemsAsync();

                DMPEntityViewModel newDataset = SelectedWorkstep.Items.FirstOrDefault(x => x.Name == viewModel.Name);
                if (newDataset != null)
                {
                    SelectedEntityItem = newDataset;
                    ShowSelectedEntityItem = true;
                }
            }
            catch (Exception ex)
            {
                Log.Developer1.Warning("Can not retrieve the new dataset." + Environment.NewLine + ex);
                Message = Strings.string_CanNotRetrieveNewDataset;
                ShowMessage = true;
                HideMessage.Defer();
            }
        }

        /// <summary>
        /// Disposes the dialog view model and leaves the selection untouched.
        /// </summary>
        private void AddDatasetCancelled(DMPAddDatasetViewModel viewModel)
        {
            viewModel.Dispose();
            InvalidateCommands();
        }
        #endregion

        #region various

        /// <summary>
        /// Only these two commands have can-execute conditions that depend on the selection;
        /// Refresh and Cancel are always enabled, and Portal depends only on PortalURL, which is
        /// fixed at construction.
        /// </summary>
        private void InvalidateCommands()
        {
            AddDatasetCommand.RaiseCanExecuteChanged();
            OKCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Starts the program named by DMPGeneralSettings.Browser with the portal URL as its
        /// argument; on failure it logs a warning and shows a message that names that browser.
        /// </summary>
        private void OpenPortal()
        {
            if (string.IsNullOrEmpty(PortalURL))
            {
                return;
            }

            try
            {
                string procFilename = DMPGeneralSettings.Browser;
                Process.Start(procFilename, PortalURL);
            }
            catch (Exception ex)
            {
                Log.Developer1.Warning($"Can not launch Athena Portal in {DMPGeneralSettings.Browser}.{Environment.NewLine}{ex}");
                Message = Strings.string_CanNotLaunchPortal.FormatInvariant(DMPGeneralSettings.Browser);
                ShowMessage = true;
                HideMessage.Defer();
            }
        }
        #endregion

        #region load settings

        /// <summary>
        /// The stored path is copied to a local and the shared session is reset before anything is
        /// selected, so the Root that holds the same instance no longer sees the stored ids.
        /// </summary>
        private void OnLoadingIdle()
        {
            Loading.Idle -= OnLoadingIdle;

            var dmpSession = new DMPSession().UpdateWith(AutoSelectDMPSession);
            AutoSelectDMPSession.Reset();

            // A project the user has already picked takes precedence over the stored path.
            if (SelectedProject != null)
            {
                return;
            }

            if (string.IsNullOrEmpty(dmpSession.ProjectId))
            {
                return;
            }

            DMPEntityViewModel dmpProject = Root.Items.FirstOrDefault(x => x.Model.Id == dmpSession.ProjectId);
            if (dmpProject == null)
            {
                return;
            }

            // Levels are applied in order, stopping at the first empty id. Each successful
            // SelectEntityItem call adds the item to the path and makes it SelectedEntity, so the
            // next lookup searches its children. If an id is not found, the next id is searched
            // among the same entity's children; for example, an unknown experiment id causes the
            // workflow id to be matched against the project's children.
            SelectedProject = dmpProject;
            ShowSelectedProject = true;
            if (string.IsNullOrEmpty(dmpSession.ExperimentId))
            {
                return;
            }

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

            // A matching dataset becomes SelectedEntityItem without joining the path, which
            // enables OK.
            SelectEntityItem(SelectedEntity.Items, dmpSession.DatasetId);

            ShowSelectedEntityItem = true;
        }

        /// <summary>
        /// Picks the first item whose Model.Id matches; with no match the current selection is left
        /// unchanged.
        /// </summary>
        private void SelectEntityItem(System.Collections.Generic.IEnumerable<DMPEntityViewModel> items, string id)
        {
            DMPEntityViewModel dmpProject = items.FirstOrDefault(x => x.Model.Id == id);
            if (dmpProject == null)
            {
                return;
            }

            SelectedEntityItem = dmpProject;
        }
        #endregion
    }
}
