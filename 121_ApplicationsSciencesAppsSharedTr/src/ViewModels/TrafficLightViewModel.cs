/*
 * Drives a traffic-light status display and its instrument recovery workflow. It loads a system
 * and subsystem tree from ITrafficLightService, mirrors it in SystemViewModel and
 * SubSystemCollection, and keeps it current through service events that are posted onto the
 * synchronization context. Recovery runs through the private FixInstrumentAsync overload, which
 * rejects a second concurrent run, takes the instrument lock, reports status and resets the run
 * flags in its finally block. Long recoveries go through a confirmation popup raised with this
 * object as the notification: the service task is suspended before the popup and resumed
 * afterwards, and subcomponent transitions out of Recovering advance a progress counter. The
 * command predicates read FixInProgress, RecoveryCanBeStopped and StoppingRecovery, so
 * InvalidateCommands re-queries them after the fix and stop paths update those flags.
 */
using System;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;

using JalsaFen.Core.Utilities;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

using Prism.Interactivity.InteractionRequest;

using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;

using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// Implements INotification through Title and Content, so ShowRecoverSystemDialog can pass this
    /// instance itself to RecoverSystemConfirmationInteractionRequest.Raise.
    /// </summary>
    public class TrafficLightViewModel : ViewModelBase, INotification
    {
        /// <summary>
        /// Plain backing field with no change notification; UpdateRecoveryProgressCounters raises
        /// PropertyChanged for RecoveryProgressCurrent by hand.
        /// </summary>
        private int _recoveryProgressCurrent;

        private ITrafficLightService TrafficLightService { get; }
        private IInstrumentLockService LockService { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        private TrafficLightUserSettings TrafficLightUserSettings { get; }

        /// <summary>
        /// The title of the popup
        /// </summary>
        public string? Title { get; set; }

        /// <summary>
        /// The content of the popup
        /// </summary>
        public object? Content { get; set; }

        /// <summary>
        /// True while the private FixInstrumentAsync overload is running a recovery, and also used
        /// as a guard against starting a second one.
        /// </summary>
        public bool FixInProgress
        {
            get { return GetProperty<bool>(); }
            private set
            {
                // The callback swaps the completion source. Setting the flag to true completes the
                // current task. Setting it to false installs a fresh, uncompleted source, so
                // FixInProgressTask completes again only when the next fix starts.
                SetProperty(value, onValueChanging: ((bool oldValue, bool newValue) args) =>
                {
                    if (args.newValue)
                    {
                        FixInProgressTaskCompletionSource.SetResult(true);
                    }
                    else
                    {
                        FixInProgressTaskCompletionSource = new TaskCompletionSource<bool>();
                    }
                });
            }
        }

        /// <summary>
        /// Returns the task of the current completion source, so a caller that wants to wait for a
        /// later fix must read this property again after the previous one ends.
        /// </summary>
        public Task FixInProgressTask => FixInProgressTaskCompletionSource.Task;

        public bool RecoveryCanBeStopped
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public bool ShowExitButton
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public bool RecoverySucceeded
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public bool StoppingRecovery
        {
            get { return GetProperty<bool>(); }
            // OnStoppingRecoveryChanged receives the old and new values; it updates the tooltip
            // and requests closing the popup when stopping ends.
            private set { SetProperty(value, onValueChanging: OnStoppingRecoveryChanged); }
        }

        public string StopToolTip
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        public bool Blink
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public int RecoveryProgressMax
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        public event Action CloseRecoveryPopupRequested = () => { };

        /// <summary>
        /// Read once in the constructor from the global TrafficLightSettings, so later changes to
        /// that setting do not reach this instance.
        /// </summary>
        public bool AllowAutomaticPopupChoice { get; }

        /// <summary>
        /// Stored directly in the user settings object rather than in the property bag, so the
        /// value is shared with anything else holding the same settings instance.
        /// </summary>
        public bool DoNotAllowAutomaticPopup
        {
            get
            {
                return TrafficLightUserSettings.DoNotAutomaticallyShowPopupOnNotReady;
            }
            set
            {
                // Returns early on an unchanged value so PropertyChanged is raised only for a real
                // change.
                if (TrafficLightUserSettings.DoNotAutomaticallyShowPopupOnNotReady == value)
                {
                    return;
                }

                TrafficLightUserSettings.DoNotAutomaticallyShowPopupOnNotReady = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The getter returns RecoveryProgressMax whenever RecoverySucceeded is false, so after a
        /// failure the reported progress equals the maximum regardless of how many subcomponents
        /// were counted.
        /// </summary>
        public int RecoveryProgressCurrent
        {
            get
            {
                if (!RecoverySucceeded)
                {
                    return RecoveryProgressMax;
                }

                return _recoveryProgressCurrent;
            }
            set
            {
                // Once the counter reaches RecoveryProgressMax, it ignores further increases, but a
                // lower value such as a reset to 0 is still accepted.
                if (_recoveryProgressCurrent == RecoveryProgressMax && value > _recoveryProgressCurrent)
                {
                    return;
                }

                _recoveryProgressCurrent = value;
            }
        }

        public IAsyncRelayCommand RefreshTrafficLightCommand { get; }

        public SystemViewModel SystemViewModel { get; }
        public ObservableCollection<SubSystemViewModel> SubSystemCollection { get; } = new ObservableCollection<SubSystemViewModel>();

        public bool HasSubSystems
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public string StatusInformationText
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        public bool ShowSubSystemsPopup
        {
            get { return GetProperty<bool>(); }
            set
            {
                // Closing is deferred through Post onto the synchronization context, while opening
                // applies at once.
                if (!value)
                {
                    Post(() =>
                    {
                        SetProperty(false);
                    });
                    return;
                }

                // Opening the popup stops blinking first; DetermineBlinking also keeps Blink off
                // while the popup is open.
                Blink = false;
                SetProperty(value);
            }
        }

        public Result LastFixInstrumentResult
        {
            get { return GetProperty<Result>(); }
            private set { SetProperty(value); }
        }

        public IAsyncRelayCommand FixInstrumentCommand { get; }
        public IAsyncRelayCommand RecoveryModalFixInstrumentCommand { get; }
        public IAsyncRelayCommand StopRecoveryCommand { get; }
        public IRelayCommand CancelCommand { get; }
        public IRelayCommand ExitCommand { get; }
        public IRelayCommand AllowAutomaticPopupCommand { get; }

        public InteractionRequest<TrafficLightViewModel> RecoverSystemConfirmationInteractionRequest { get; }

        public InteractionRequest<MessageBoxNotification> StopRecoveryConfirmationInteractionRequest { get; }

        /// <summary>
        /// Starts uncompleted; it is completed and replaced only through the FixInProgress setter.
        /// </summary>
        private TaskCompletionSource<bool> FixInProgressTaskCompletionSource { get; set; } = new TaskCompletionSource<bool>();

        /// <summary>
        /// Default object creation mustn't be used at runtime and is used by visual studio designer only
        /// </summary>
        public TrafficLightViewModel()
            : base(SynchronizationContext.Current!)
        {
        }

        /// <summary>
        /// Runtime constructor. The services are stored before SystemViewModel and the commands are
        /// built, because the command predicates and the event subscriptions read them.
        /// </summary>
        public TrafficLightViewModel(
            SynchronizationContext synchronizationContext,
            ITrafficLightService service,
            IInstrumentLockService lockService,
            IStatusUpdateService statusUpdateService,
            TrafficLightUserSettings trafficLightUserSettings)
            : base(synchronizationContext)
        {
            TrafficLightService = service;
            LockService = lockService;
            StatusUpdateService = statusUpdateService;
            TrafficLightUserSettings = trafficLightUserSettings;

            // Garantee not null by setting the value here, change it afterwards asynchronously when fetched from hardware.
            SystemViewModel = Disposable(new SystemViewModel(synchronizationContext, new TrafficLightSystem("TrafficLightService", "Microscope", TrafficLightState.Invalid, Array.Empty<string>(), Enumerable.Empty<TrafficLightSubSystem>(), TimeSpan.Zero)));
            AllowAutomaticPopupChoice = TrafficLightSettings.Settings.AllowAutomaticTLPopupChoice;

            // The popup text starts formatted with a literal "X" for the duration;
            // ShowRecoverSystemDialog re-formats it with the summed subsystem estimates.
            StatusInformationText = string.Format(
                Resources.Strings.string_RecoverPopupContent,
                "X");

            RefreshTrafficLightCommand = CreateCommand(LoadAsync);
            // Enabled only when no fix is running and the system state needs recovery, and wrapped
            // with WithLockService; the modal variant on the next line uses the same predicate
            // without that wrapper.
            FixInstrumentCommand = CreateCommand(FixInstrumentAsync, () => !FixInProgress && SystemViewModel.State.NeedsRecovery()).WithLockService(lockService);
            RecoveryModalFixInstrumentCommand = CreateCommand(RecoveryModalFixInstrumentAsync, () => !FixInProgress && SystemViewModel.State.NeedsRecovery());
            // Stopping needs a running fix that the service reported as stoppable and no stop
            // already under way, so a second stop request cannot be issued while the first is
            // pending.
            StopRecoveryCommand = CreateCommand(StopRecoveryAsync, () => FixInProgress && RecoveryCanBeStopped && !StoppingRecovery);
            CancelCommand = CreateCommand(() => CloseRecoveryPopupRequested());
            // Hides the exit button before requesting the close, so the next popup opening starts
            // without it until PerformFixInstrumentAsync shows it again.
            ExitCommand = CreateCommand(() =>
            {
                ShowExitButton = false;
                CloseRecoveryPopupRequested();
            });
            AllowAutomaticPopupCommand = CreateCommand(() => DoNotAllowAutomaticPopup = !DoNotAllowAutomaticPopup);

            RecoverSystemConfirmationInteractionRequest = new InteractionRequest<TrafficLightViewModel>();
            StopRecoveryConfirmationInteractionRequest = new InteractionRequest<MessageBoxNotification>();

            // Pairs the subscription with its matching unsubscription, so the service events stop
            // reaching this instance when it is disposed.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);

            OnDispose(() =>
            {
                // Clears the subsystem collection when this instance is disposed.
                SubSystemCollection.Reset();
            });
        }

        /// <summary>
        /// Subscribes to one handler for each level of the tree (system, subsystem, component and
        /// subcomponent), for both membership changes and state changes; UnsubscribeFromEvents must
        /// remove exactly the same set.
        /// </summary>
        private void SubscribeToEvents()
        {
            TrafficLightService.Events.SystemStateChanged += OnSystemStateChanged;

            TrafficLightService.Events.SubSystemsChanged += OnSubSystemsChanged;
            TrafficLightService.Events.SubSystemStateChanged += OnSubSystemStateChanged;

            TrafficLightService.Events.ComponentsChanged += OnComponentsChanged;
            TrafficLightService.Events.ComponentStateChanged += OnComponentStateChanged;

            TrafficLightService.Events.SubComponentsChanged += OnSubComponentsChanged;
            TrafficLightService.Events.SubComponentStateChanged += OnSubComponentStateChanged;
        }

        private void UnsubscribeFromEvents()
        {
            TrafficLightService.Events.SystemStateChanged -= OnSystemStateChanged;

            TrafficLightService.Events.SubSystemsChanged -= OnSubSystemsChanged;
            TrafficLightService.Events.SubSystemStateChanged -= OnSubSystemStateChanged;

            TrafficLightService.Events.ComponentsChanged -= OnComponentsChanged;
            TrafficLightService.Events.ComponentStateChanged -= OnComponentStateChanged;

            TrafficLightService.Events.SubComponentsChanged -= OnSubComponentsChanged;
            TrafficLightService.Events.SubComponentStateChanged -= OnSubComponentStateChanged;
        }

        /// <summary>
        /// CanExecute predicates depend on plain flags that do not notify the commands, so this
        /// must be called after those flags change or the buttons keep a stale enabled state.
        /// </summary>
        private void InvalidateCommands()
        {
            FixInstrumentCommand.RaiseCanExecuteChanged();
            RecoveryModalFixInstrumentCommand.RaiseCanExecuteChanged();
            StopRecoveryCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Backs RefreshTrafficLightCommand. It fetches the whole system, refreshes the tree,
        /// re-queries the commands, and then attaches to a recovery the service may already be
        /// running.
        /// </summary>
        private async Task LoadAsync()
        {
            var system = await TrafficLightService.FetchSystemAsync();

            SystemViewModel.Refresh(system);
            RefreshSubSystemCollection(system.SubSystems);

            InvalidateCommands();

            HookupToRunningRecovery();
        }

        /// <summary>
        /// Reconciles by position rather than by identity. For example, with 3 existing view models
        /// and 2 incoming subsystems, the first two are refreshed in place and the third is removed
        /// and disposed; with 4 incoming, a new view model is created and appended for the fourth.
        /// </summary>
        private void RefreshSubSystemCollection(IEnumerable<TrafficLightSubSystem> subSystems)
        {
            var index = 0;
            foreach (var subSystem in subSystems)
            {
                if (SubSystemCollection.Count > index)
                {
                    SubSystemCollection[index].Refresh(subSystem);
                }
                else
                {
                    var subSystemViewModel = new SubSystemViewModel(SynchronizationContext, subSystem);
                    // A new view model is built from the subsystem itself, so Refresh is called
                    // with null instead of passing the subsystem a second time.
                    subSystemViewModel.Refresh(null);
                    SubSystemCollection.Add(subSystemViewModel);
                }

                index++;
            }

            // Surplus items are removed from the end, so the indexes of the items still being kept
            // do not shift.
            while (SubSystemCollection.Count > index)
            {
                var viewModel = SubSystemCollection[SubSystemCollection.Count - 1];
                SubSystemCollection.RemoveAt(SubSystemCollection.Count - 1);
                viewModel?.Dispose();
            }

            HasSubSystems = SubSystemCollection.Any();

        }

        /// <summary>
        /// Attaches to a recovery that is already running in the service. The returned task is
        /// wrapped in a function and passed with ignoreFailingLock set to true, so a failed lock
        /// does not prevent tracking it. The call is not awaited, so LoadAsync finishes without
        /// waiting for the recovery.
        /// </summary>
        private void HookupToRunningRecovery()
        {
            var task = TrafficLightService.RecoverTask;
            if (task.IsRunning())
            {
                _ = FixInstrumentAsync(() => task, true);
            }
        }

        /// <summary>
        /// Backs FixInstrumentCommand. When the service says recovery can take a long time, it goes
        /// through the confirmation popup; otherwise it recovers immediately.
        /// </summary>
        private async Task FixInstrumentAsync()
        {
            var canTakeLongTime = await TrafficLightService.RecoveryCanTakeLongTimeAsync();

            if (canTakeLongTime)
            {
                await ShowRecoverSystemDialog();
            }
            else
            {
                await PerformFixInstrumentAsync();
            }
        }

        /// <summary>
        /// Backs RecoveryModalFixInstrumentCommand. It sets the progress target to the count of
        /// subcomponents that need recovery and are not Ready. For example, two subsystems holding
        /// 3 and 1 such subcomponents give RecoveryProgressMax 4, after which the counter restarts
        /// at 0.
        /// </summary>
        private async Task RecoveryModalFixInstrumentAsync()
        {
            RecoveryProgressMax = SubSystemCollection.SelectMany(x => x.ComponentsCollection).SelectMany(y => y.SubComponentsCollection)
                .Count(z => z.NeedsRecovery && z.State != TrafficLightState.Ready);
            // This reset clears any count left by a previous run; see the RecoveryProgressCurrent
            // setter.
            RecoveryProgressCurrent = 0;
            // Shows the 0 of N text straight away, before any subcomponent event arrives.
            UpdateRecoveryProgressInformation();

            // With the modal version, the task is at hand, it can simply be resumed.
            await TrafficLightService.ResumeAsync();

            await PerformFixInstrumentAsync();
        }

        /// <summary>
        /// Asks the service whether this recovery can be stopped before running it, so
        /// StopRecoveryCommand becomes enabled only when it can. The lock is not ignored here, and
        /// the exit button is shown once the run has finished, whether it succeeded or failed.
        /// </summary>
        private async Task PerformFixInstrumentAsync()
        {
            RecoveryCanBeStopped = await TrafficLightService.RecoveryCanBeStoppedAsync();

            // Service status messages are forwarded to StatusUpdateService while the recovery
            // runs.
            await FixInstrumentAsync(() => TrafficLightService.RecoverSystemAsync(x => StatusUpdateService.ReportStatus(x)), false);

            ShowExitButton = true;
        }

        /// <summary>
        /// Asks for confirmation first and then checks FixInProgress again, so a fix that finished
        /// while the confirmation was open is not stopped.
        /// </summary>
        private async Task StopRecoveryAsync()
        {
            if (!StopRecoveryConfirmed())
            {
                return;
            }

            if (!FixInProgress)
            {
                return;
            }

            // StoppingRecovery disables StopRecoveryCommand through its predicate. It is reset in
            // the finally block of the fix, which also reports the stopped message and triggers
            // the popup close.
            StoppingRecovery = true;
            StatusUpdateService.ReportStatus(Resources.Strings.string_RecoveryStoppingMessage);
            InvalidateCommands();
            await TrafficLightService.StopSystemRecoverAsync();
        }

        /// <summary>
        /// Prepares the popup state before raising it. RecoverySucceeded is set to true so that
        /// progress updates are accepted, and FixInProgress is set to false so that a fresh
        /// FixInProgressTask is available for the modal run.
        /// </summary>
        private async Task ShowRecoverSystemDialog()
        {
            // Suspend the task on the TL Service while starting the TL Modal Popup.
            // If the task is not waiting on I/O instructions (for instance it is interacting with the system by running an algorithm), this waits and uses the thread for the TL Modal Usage.
            await TrafficLightService.SuspendAsync();
            StatusInformationText = string.Format(
                Resources.Strings.string_RecoverPopupContent,
                TimeSpan.FromTicks(SubSystemCollection.Sum(x => x.EstimatedDuration.Ticks)).FormatToHumanReadableString());
            RecoverySucceeded = true;
            FixInProgress = false;
            ShowExitButton = false;

            // Invalidate NeedsRecovery only when the popup is started.
            // Before that we want to show the current NeedsRecovery values.
            // Afterwards we want to listen automatic ready recognition which invalidates it with ready and do not need recovery.
            foreach (var value in SubSystemCollection)
            {
                value.InvalidateNeedsRecovery();
            }

            // Resume the task after the popup is closed.
            RecoverSystemConfirmationInteractionRequest.Raise(this);
            await TrafficLightService.ResumeAsync();
        }

        /// <summary>
        /// Reads UserResponse right after Raise, so the answer must be filled in by the time Raise
        /// returns; any response other than Yes, including none, is treated as No.
        /// </summary>
        private bool StopRecoveryConfirmed()
        {
            var notification = new MessageBoxNotification
            {
                Title = Resources.Strings.string_StopPopupTitle,
                Content = Resources.Strings.string_StopPopupContent,
                AllowedUserResponses = MessageBoxButton.YesNo
            };

            StopRecoveryConfirmationInteractionRequest.Raise(notification);

            return notification.UserResponse == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Shared recovery path for direct, modal and hooked-up runs. recoverSystemAsyncFunc
        /// supplies the task that produces the Result, and ignoreFailingLock lets the run continue
        /// without the instrument lock.
        /// </summary>
        private async Task FixInstrumentAsync(Func<Task<Result>> recoverSystemAsyncFunc, bool ignoreFailingLock)
        {
            // Re-entry guard: a second call during a run returns at once without touching the lock
            // or the flags.
            if (FixInProgress)
            {
                return;
            }

            // Setting this completes FixInProgressTask before the lock is taken.
            FixInProgress = true;
            InvalidateCommands();

            var lockInstrument = LockService.LockInstrument();

            // When the lock fails and is not ignored, every flag is rolled back here, because this
            // return happens before the try block, so the finally block never runs for this path.
            if (!lockInstrument.Succeeded && !ignoreFailingLock)
            {
                UpdateRecoveryProgressFailed($"{Resources.Strings.string_FixFailed.FormatInvariant(lockInstrument.Message)}");
                RecoverySucceeded = false;
                FixInProgress = false;
                RecoveryCanBeStopped = false;
                InvalidateCommands();
                return;
            }

            StatusUpdateService.ReportStatus(Resources.Strings.string_FixInProgress);

            try
            {
                var result = await recoverSystemAsyncFunc();

                // A successful Result sets the completed text. A failed one clears
                // RecoverySucceeded, so the progress getter then reports the maximum and later
                // subcomponent events no longer change the text.
                if (result.Succeeded)
                {
                    var completedStatus = Resources.Strings.string_FixCompleted;
                    StatusInformationText = completedStatus;
                    StatusUpdateService.ReportStatus(completedStatus);
                }
                else
                {
                    RecoverySucceeded = false;
                    UpdateRecoveryProgressFailed($"{Resources.Strings.string_FixFailed.FormatInvariant(result.Message)}");
                }

                // Stored for both success and failure; when an exception is thrown instead, the
                // previous result is kept.
                LastFixInstrumentResult = result;
            }
            catch (Exception e)
            {
                RecoverySucceeded = false;
                // Exceptions are not rethrown; their aggregate inner message is reported through
                // the same failure path as a failed Result.
                UpdateRecoveryProgressFailed($"{Resources.Strings.string_FixFailed.FormatInvariant(e.ToAggregateInnerExceptionMessage())}");
            }
            finally
            {
                // Runs on success, failure and exception, so the instrument lock is always
                // released and the command state restored.
                LockService.UnlockInstrument(lockInstrument);

                FixInProgress = false;
                // Checked before StoppingRecovery is cleared. Clearing it also fires
                // OnStoppingRecoveryChanged with true to false, which requests closing the
                // recovery popup.
                if (StoppingRecovery)
                {
                    StatusUpdateService.ReportStatus(Resources.Strings.string_RecoveryStoppedMessage);
                }
                StoppingRecovery = false;
                RecoveryCanBeStopped = false;

                InvalidateCommands();
            }
        }

        /// <summary>
        /// Opens the subsystem popup only when the state leaves the valid set, and only if the user
        /// has not turned automatic popups off. For example, Ready to NotReady opens it, while
        /// NotReady to Invalid does not.
        /// </summary>
        private void ForceOpenShowSubsystemPopupIfNeeded(TrafficLightState oldState, TrafficLightState newState)
        {
            if (DoNotAllowAutomaticPopup)
            {
                return;
            }

            if (IsValidState(oldState) && !IsValidState(newState))
            {
                ShowSubSystemsPopup = true;
            }
        }

        /// <summary>
        /// Unchanged states leave Blink alone. While the popup is open, blinking is forced off;
        /// otherwise Blink follows whether the new state is outside Up and Ready.
        /// </summary>
        private void DetermineBlinking(TrafficLightState oldState, TrafficLightState newState)
        {
            if (oldState == newState)
            {
                return;
            }

            if (ShowSubSystemsPopup)
            {
                Blink = false;
                return;
            }

            // blink if system is not in valid state
            Blink = !IsValidState(newState);
        }

        /// <summary>
        /// The close is requested only when the flag goes from true to false, which happens in the
        /// finally block of a stopped fix.
        /// </summary>
        private void OnStoppingRecoveryChanged((bool oldValue, bool newValue) args)
        {
            StopToolTip = StoppingRecovery ? Resources.Strings.string_StopDisabledToolTip : Resources.Strings.string_StopEnabledToolTip;

            if (!args.oldValue || args.newValue)
            {
                return;
            }

            CloseRecoveryPopupRequested();
        }

        /// <summary>
        /// Every service event handler posts its work onto the synchronization context and checks
        /// IsDisposed there, because a posted action can run after this instance has been disposed.
        /// </summary>
        private void OnSystemStateChanged(object sender, StateChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                // The previous state is captured before Refresh so the transition can decide
                // whether to force the popup open.
                var previousState = SystemViewModel.State;
                SystemViewModel.Refresh();
                InvalidateCommands();
                ForceOpenShowSubsystemPopupIfNeeded(previousState, SystemViewModel.State);
            });
        }

        private void OnSubSystemsChanged(object sender, SubSystemsChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                RefreshSubSystemCollection(args.SubSystems);
            });
        }

        private void OnSubSystemStateChanged(object sender, StateChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                // A subsystem is matched on provider, parent system name and name together, so
                // equal names under different providers or systems are kept apart.
                var subSystemViewModel = SubSystemCollection.FirstOrDefault(x => x.ProviderId.Equals(args.ProviderId) && x.SystemName.Equals(args.ParentName) && x.Name.Equals(args.Name));

                if (subSystemViewModel is not null)
                {
                    var previousState = subSystemViewModel.State;
                    subSystemViewModel.Refresh();

                    // Blinking is driven by subsystem transitions only, not by system-level or
                    // component-level ones.
                    DetermineBlinking(previousState, subSystemViewModel.State);
                }
            });
        }

        private void OnComponentsChanged(object sender, ComponentsChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                var subSystemViewModel = SubSystemCollection.FirstOrDefault(x => x.ProviderId.Equals(args.ProviderId) && x.Name.Equals(args.SubSystemName));

                subSystemViewModel?.UpdateComponents(args.Components);
            });
        }

        private void OnComponentStateChanged(object sender, StateChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                // Searches across every subsystem, because the event args name the parent
                // subsystem but are matched on the component's own SubSystemName.
                var componentViewModel = SubSystemCollection
                    .SelectMany(x => x.ComponentsCollection)
                    .FirstOrDefault(x => x.ProviderId.Equals(args.ProviderId) && x.SubSystemName.Equals(args.ParentName) && x.Name.Equals(args.Name));

                componentViewModel?.Refresh();
            });
        }

        private void OnSubComponentsChanged(object sender, SubComponentsChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                var componentViewModel = SubSystemCollection
                    .SelectMany(x => x.ComponentsCollection)
                    .FirstOrDefault(x => x.ProviderId.Equals(args.ProviderId) && x.Name.Equals(args.ComponentName));

                componentViewModel?.UpdateSubComponents(args.SubComponents);
            });
        }

        private void OnSubComponentStateChanged(object sender, StateChangedEventArgs args)
        {
            Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                var subComponentViewModel = SubSystemCollection
                    .SelectMany(x => x.ComponentsCollection)
                    .SelectMany(y => y.SubComponentsCollection)
                    .FirstOrDefault(x => x.ProviderId.Equals(args.ProviderId) && x.ComponentName.Equals(args.ParentName) && x.Name.Equals(args.Name));

                // An unknown subcomponent is ignored, and the progress text is not refreshed
                // either.
                if (subComponentViewModel is null)
                {
                    return;
                }

                var previousState = subComponentViewModel.State;
                subComponentViewModel.Refresh();

                // At the moment we can assume the state changes in this order for recovering components
                // Recovering -> Not Ready -> Ready
                if (previousState == TrafficLightState.Recovering && subComponentViewModel.State is TrafficLightState.Ready or TrafficLightState.NotReady)
                {
                    RecoveryProgressCurrent++;
                }

                UpdateRecoveryProgressInformation();
            });
        }

        /// <summary>
        /// Returns early after a failure, so the failure text is not overwritten by progress text.
        /// Otherwise it notifies the counter and then shows the current of max text, or the
        /// finalizing text once both numbers are equal.
        /// </summary>
        private void UpdateRecoveryProgressInformation()
        {
            if (!RecoverySucceeded)
            {
                // Allow only updates while the progress is running anyway
                return;
            }

            UpdateRecoveryProgressCounters();

            StatusInformationText = string.Format(Resources.Strings.string_ModalFixInProgress, RecoveryProgressCurrent, RecoveryProgressMax);

            if (RecoveryProgressCurrent == RecoveryProgressMax)
            {
                StatusInformationText = Resources.Strings.string_FixFinalizing;
            }
        }

        /// <summary>
        /// Needed because RecoveryProgressCurrent has a plain backing field, and its getter also
        /// depends on RecoverySucceeded.
        /// </summary>
        private void UpdateRecoveryProgressCounters()
        {
            RaisePropertyChanged(nameof(RecoveryProgressCurrent));
        }

        /// <summary>
        /// The short failure text goes to StatusInformationText and the detailed message goes to
        /// the status service; the counter notification then reflects whatever RecoverySucceeded
        /// holds at that point.
        /// </summary>
        private void UpdateRecoveryProgressFailed(string statusUpdateServiceMessage)
        {
            StatusInformationText = Resources.Strings.string_FixFailedAsStatusInformation;
            StatusUpdateService.ReportStatus(statusUpdateServiceMessage);
            UpdateRecoveryProgressCounters();
        }

        /// <summary>
        /// Only Up and Ready count as valid; every other state, including Invalid and Recovering,
        /// counts as not valid for the popup and for blinking.
        /// </summary>
        private bool IsValidState(TrafficLightState state)
        {
            return state is TrafficLightState.Up or TrafficLightState.Ready;
        }
    }
}
