/*
 * Drives the startup checks dialog: it runs the checks through the executor on a background task
 * and turns each reported check result into list rows and a set of visible response buttons. The
 * constructor subscribes to the executor's result, progress and pass events and to folder
 * requests, then hides everything until results arrive. Retry, Reset and Activate Trial all end by
 * rerunning the checks already loaded, while Quit and Ignore go straight to the region controller.
 * A full pass, whether the executor reports it or the user chooses Ignore, ends in
 * globalRegionController.ChecksPassed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Licensing;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Controls;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using Rendario.Applications.Common.Omp.Interface;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using UnifiedUI.Controls;
using Resources = Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Properties.Resources;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.ViewModels
{
    public class StartupCheckControlViewModel : ActiveAwareViewModelBase
    {
        private readonly IGlobalRegionController globalRegionController;
        private readonly IExecutorChecks startupChecksExecutor;
        private readonly IConfigHelper configHelper;
        /// <summary>
        /// This initial value is shown until the first progress or result event overwrites it.
        /// </summary>
        private int progressPercentage = 1;
        private Visibility isVisibleAllContent;
        private Visibility isVisibleRetry;
        private Visibility isVisibleQuit;
        private Visibility isVisibleIgnore;
        private Visibility isVisibleReset;
        private Visibility isVisibleActivateTrial;
        private StartupCheckItem[] startupCheckItems;

        public StartupCheckControlViewModel(IGlobalRegionController globalRegionController, 
                                            IExecutorChecks startupChecksExecutor, 
                                            IFolderBrowserRequestService folderBrowserRequestService,
                                            IConfigHelper configHelper)
        {
            this.globalRegionController = globalRegionController;
            this.startupChecksExecutor = startupChecksExecutor;
            this.configHelper = configHelper;

            // The folder handler is attached before any run. It uses
            // RootStoragePathInteractionRequest, which ExecuteAsync creates before it starts the
            // checks.
            folderBrowserRequestService.FolderPathRequested += FolderBrowserRequestService_ShowRootStoragePathDialog;
            CommandRetry = new DelegateCommand(Retry);
            // Quit and Ignore call the region controller directly and do not touch the executor.
            CommandQuit = new DelegateCommand(this.globalRegionController.AbortInitialization);
            CommandIgnore = new DelegateCommand(this.globalRegionController.ChecksPassed);
            CommandReset = new DelegateCommand(Reset);
            CommandActivateTrial = new DelegateCommand(ActivateTrial);
            // All content and buttons start collapsed, so nothing is shown until the first check
            // result event arrives.
            DefaultView();
            this.startupChecksExecutor.CheckExecuted += StartupCheckExecuted;
            this.startupChecksExecutor.CheckProgressChanged += StartupCheckProgressChanged;
            this.startupChecksExecutor.ChecksPassed += StartupChecksPassed;
        }

        /// <summary>
        /// Created on the first ExecuteAsync call and kept afterwards, so the view stays bound to
        /// the same instance for later folder requests.
        /// </summary>
        public InteractionRequest<FolderBrowseConfirmation> RootStoragePathInteractionRequest { get; private set; }

        public DelegateCommand CommandRetry { get; }

        public DelegateCommand CommandIgnore { get; }

        public DelegateCommand CommandQuit { get; }

        public DelegateCommand CommandReset { get; }

        public DelegateCommand CommandActivateTrial { get; }
        public StartupCheckItem[] StartupCheckItems
        {
            get { return startupCheckItems; }
            set { SetProperty(ref startupCheckItems, value); }
        }

        public int ProgressPercentage
        {
            get
            {
                return progressPercentage;
            }
            set
            {
                SetProperty(ref progressPercentage, value);
            }
        }

        public Visibility IsVisibleAllContent
        {
            get
            {
                return isVisibleAllContent;
            }
            set
            {
                SetProperty(ref isVisibleAllContent, value);
            }
        }

        public Visibility IsVisibleRetry
        {

            get
            {
                return isVisibleRetry;
            }
            set
            {
                SetProperty(ref isVisibleRetry, value);
            }
        }

        public Visibility IsVisibleQuit
        {
            get
            {
                return isVisibleQuit;
            }
            set
            {
                SetProperty(ref isVisibleQuit, value);
            }
        }

        public Visibility IsVisibleIgnore
        {
            get
            {
                return isVisibleIgnore;
            }
            set
            {
                SetProperty(ref isVisibleIgnore, value);
            }
        }

        public Visibility IsVisibleReset
        {
            get
            {
                return isVisibleReset;
            }
            set
            {
                SetProperty(ref isVisibleReset, value);
            }
        }

        public Visibility IsVisibleActivateTrial
        {
            get
            {
                return isVisibleActivateTrial;
            }

            set
            {
                SetProperty(ref isVisibleActivateTrial, value);
            }
        }

        /// <summary>
        /// The app setting is read on every run, so a changed value applies from the next retry;
        /// any value other than true selects the sequential path.
        /// </summary>
        private bool RunInParallel => configHelper.GetBoolFromAppSettings("RunStartupChecksInParallel") == true;

        public Task<bool> ExecuteAsync(bool loadStartupChecks = false)
        {
            if (RootStoragePathInteractionRequest == null)
            {
                RootStoragePathInteractionRequest = new InteractionRequest<FolderBrowseConfirmation>();
            }
            // Loading and running the checks happen inside Task.Run, which keeps the check work
            // off the calling thread.
            return Task.Run(() =>
            {
                // Retry calls this without loading, so the checks loaded on the first run are
                // reused.
                if (loadStartupChecks)
                {
                    startupChecksExecutor.LoadStartupChecks();
                }
                if (RunInParallel)
                {
                    startupChecksExecutor.ExecuteStartupChecksInParallel();
                    // In parallel mode the task result is always true and says nothing about the
                    // checks; success arrives later through ChecksPassed.
                    return true;
                }
                return startupChecksExecutor.ExecuteStartupChecks();

            });
        }

        private void StartupChecksPassed(object sender, EventArgs e)
        {
            // Same outcome as the Ignore command: the region controller is told that the checks
            // passed.
            globalRegionController.ChecksPassed();
        }

        private void FolderBrowserRequestService_ShowRootStoragePathDialog(object sender, FolderBrowserRequestEventArgs e)
        {
            // The dialog opens at the process's current directory and allows creating a new
            // folder.
            var confirmation = new FolderBrowseConfirmation
            {
                Content = Resources.RootStoragePathLabelText,
                ShowNewFolderButton = true,
                SelectedPath = Environment.CurrentDirectory
            };
            // Confirmed is read right after Raise, so the view's handler must finish the dialog
            // before Raise returns. If the user does not confirm, e.Path keeps whatever value it
            // already had.
            RootStoragePathInteractionRequest.Raise(confirmation);
            if (confirmation.Confirmed)
            {
                e.Path = confirmation.SelectedPath;
            }
        }

        private async void StartupCheckProgressChanged(object sender, StartupCheckProgressEventArgs e)
        {
            // UpdateProgress completes synchronously, so the await only sets ProgressPercentage.
            await UpdateProgress(e.Progress);
        }

        private Task<bool> UpdateProgress(int value)
        {
            ProgressPercentage = value;
            return Task.FromResult(true);
        }

        private void StartupCheckExecuted(object sender, StartupCheckEventArgs e)
        {
            // Any result event, even one with no results, makes the content visible and updates
            // progress. An empty result list changes neither the rows nor the buttons.
            ProgressPercentage = e.Progress;
            IsVisibleAllContent = Visibility.Visible;

            var startupCheckItemList = new System.Collections.Generic.List<StartupCheckItem>();

            if (e.Results.Any())
            {
                // Once we have non-empty results, indicate that our interaction
                // with the user has started.
                globalRegionController.RequestInteraction(true);
            }

            foreach (var result in e.Results)
            {
                startupCheckItemList.Add(new StartupCheckItem(result.Result.ToString(), result.Description));
                // The buttons are reset and chosen again from e.AllowedResponse for every result,
                // so the final state depends only on the event's allowed response, not on the
                // individual results.
                IsVisibleRetry = Visibility.Collapsed;
                IsVisibleReset = Visibility.Collapsed;
                IsVisibleIgnore = Visibility.Collapsed;
                IsVisibleQuit = Visibility.Collapsed;
                IsVisibleActivateTrial = Visibility.Collapsed;

                // AllowedResponse is matched as an exact combination of flags. For example, Retry
                // | Quit shows those two buttons, while a combination not listed here, such as
                // Reset | Quit, throws ArgumentOutOfRangeException from this event handler.
                switch (e.AllowedResponse)
                {
                    case Response.Reset:
                        IsVisibleReset = Visibility.Visible;
                        break;
                    case Response.Retry:
                        IsVisibleRetry = Visibility.Visible;
                        break;
                    case Response.Ignore:
                        IsVisibleIgnore = Visibility.Visible;
                        break;
                    case Response.Quit:
                        IsVisibleQuit = Visibility.Visible;
                        break;
                    case Response.Retry | Response.Quit:
                        IsVisibleRetry = Visibility.Visible;
                        IsVisibleQuit = Visibility.Visible;
                        break;
                    case Response.Ignore | Response.Quit:
                        IsVisibleIgnore = Visibility.Visible;
                        IsVisibleQuit = Visibility.Visible;
                        break;
                    case Response.Reset | Response.Retry | Response.Quit:
                        IsVisibleRetry = Visibility.Visible;
                        IsVisibleReset = Visibility.Visible;
                        IsVisibleQuit = Visibility.Visible;
                        break;
                    case Response.Retry | Response.ActivateLicense | Response.Quit:
                        IsVisibleRetry = Visibility.Visible;
                        IsVisibleActivateTrial = Visibility.Visible;
                        IsVisibleQuit = Visibility.Visible;
                        break;
                    case Response.Retry | Response.Ignore | Response.Quit:
                        IsVisibleRetry = Visibility.Visible;
                        IsVisibleIgnore = Visibility.Visible;
                        IsVisibleQuit = Visibility.Visible;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The rows are republished after each result is added. The last assignment holds
                // every result of this event and replaces the rows from earlier events.
                StartupCheckItems = startupCheckItemList.ToArray();
            }
        }

        /// <summary>
        /// Restores the initial state, with the content and every response button collapsed.
        /// </summary>
        private void DefaultView()
        {
            IsVisibleAllContent = Visibility.Collapsed;
            IsVisibleRetry = Visibility.Collapsed;
            IsVisibleReset = Visibility.Collapsed;
            IsVisibleIgnore = Visibility.Collapsed;
            IsVisibleQuit = Visibility.Collapsed;
            IsVisibleActivateTrial = Visibility.Collapsed;
        }

        private void Retry()
        {
            // Withdraws the interaction request made when results first appeared, before hiding
            // the view and rerunning.
            globalRegionController.RequestInteraction(false);

            DefaultView();
            // Reruns without reloading the checks; the returned task is not awaited.
            ExecuteAsync();
        }

        private void Reset()
        {
            // Runner state is reset before the same rerun that Retry performs.
            startupChecksExecutor.ResetAll();
            Retry();
        }

        private void ActivateTrial()
        {
            // Only a LicensingException is caught and shown as an error box; any other exception
            // skips the rerun and propagates. After a success or a handled failure, the checks are
            // run again.
            try
            {
                startupChecksExecutor.ActivateTrial();
            }
            catch (LicensingException)
            {
                UUIMessageBox.Show("Trial license activation resulted in failure.", "Trial license activation", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None);
            }
            Retry();
        }
    }
}
