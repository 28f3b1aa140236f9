/*
 * Binds one optimized-position task of type T to a view. It exposes the task's left, middle and
 * right images as a collection, Start and Stop commands gated by the task's CanStart and CanStop,
 * and a nested input view model holding current and new positions in micrometers. The constructor
 * null-checks and stores its dependencies, builds the commands, fills the image collection, seeds
 * both positions from the task's config file, and registers SubscribeToEvents with
 * UnsubscribeFromEvents as a pair. Task events flow back in: a computed position lands in the
 * input's new value, state and apply events refresh the commands, and lock changes are mirrored
 * into IsInstrumentLocked.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using Microsoft.Practices.ObjectBuilder2;
using JalsaFen.Core.Utilities.Extensions;
using Guard = Applications.SciencesAppsShared.InfrastructureWpf.Annotations;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition
{
    public class OptimizedPositionTaskViewModelBase<T> : ActiveAwareViewModelBaseWithImage, IOptimizedPositionTaskViewModel 
        where T : class, IOptimizedPositionTask
    {
        #region * Ctor *

        protected OptimizedPositionTaskViewModelBase(
            SynchronizationContext synchronizationContext,
            [Guard.NotNull] T optimizedPositionTask, 
            [Guard.NotNull] IInstrumentLockService instrumentLockService,
            [Guard.NotNull] IImageExporter imageExporter,
            [Guard.NotNull] IStatusUpdateService statusUpdateService,
            [Guard.NotNull] OptimizedPositionInputViewModel optimizedPositionInputViewModel) 
            : base(synchronizationContext, imageExporter)
        {
            OptimizedPositionTask = optimizedPositionTask.ThrowWhenNull("optimizedPositionTask");
            this.InstrumentLockService = instrumentLockService.ThrowWhenNull("instrumentLockService");
            // imageExporter is only checked here, not stored; the base constructor has already
            // been handed it.
            imageExporter.ThrowWhenNull("imageExporter");
            this.StatusUpdateService = statusUpdateService.ThrowWhenNull("statusUpdateService");
            this.OptimizedPositionInputViewModel = optimizedPositionInputViewModel.ThrowWhenNull("optimizedPositionInputViewModel");

            // Only Start is chained through WithLockService; Stop is built without it. Both
            // predicates are lambdas, so CanStart and CanStop are re-read from the task each time
            // availability is queried.
            StartCommand = CreateCommand(Start, () => CanStart).WithLockService(InstrumentLockService);
            StopCommand = CreateCommand(Stop, () => CanStop);

            // Runs before the subscription pair is registered below, so the image models are
            // already in the collection when SubscribeToEvents enumerates it.
            FillDisplayedDataCollection();

            // The chained assignment gives current and new the same config value at startup, e.g.
            // a stored 12.5 makes both 12.5 until the task reports a computed position.
            this.OptimizedPositionInputViewModel.CurrentOptimizedPositionInMicroMeters = this.OptimizedPositionInputViewModel.NewOptimizedPositionInMicroMeters =
                OptimizedPositionTask.ReadOptimizedPositionFromConfigFile();

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
            // Only empties the collection; the image objects stay referenced by the task's
            // LeftImage, MiddleImage and RightImage.
            OnDispose(() =>
            {
                DisplayedDataCollection?.Clear();
            });
        }

        #endregion

        #region * Properties *

        protected IInstrumentLockService InstrumentLockService { get; }

        protected IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Image data of the Optimized Position images
        /// </summary>
        public ObservableCollection<IDisplayedDataModel> DisplayedDataCollection { get; } = 
            new ObservableCollection<IDisplayedDataModel>();

        /// <summary>
        /// The currently selected image in the ListBox or in the ImageViewer
        /// </summary>
        public IDisplayedDataModel SelectedImageDataModel
        {
            // Null until the view sets a selection.
            get => GetProperty(() => (IDisplayedDataModel)null);
            set => SetProperty(value);
        }

        public OptimizedPositionInputViewModel OptimizedPositionInputViewModel { get; }

        public bool IsInstrumentLocked
        {
            // False until the task first raises InstrumentLockStateChanged.
            get => GetProperty(() => false);
            set => SetProperty(value);
        }
        public T OptimizedPositionTask { get; }

        public IRelayCommand StartCommand { get; }

        public IRelayCommand StopCommand { get; }
        #endregion

        #region * Helpers *

        /// <summary>
        /// Clears, resets and re-adds the task's three image models, so after each call the
        /// collection holds left, middle and right at indexes 0, 1 and 2. The same three instances
        /// come back every time, so handlers attached to them earlier still apply after a refill.
        /// </summary>
        protected void FillDisplayedDataCollection()
        {
            DisplayedDataCollection.Clear();

            OptimizedPositionTask.LeftImage.Reset();
            OptimizedPositionTask.MiddleImage.Reset();
            OptimizedPositionTask.RightImage.Reset();

            DisplayedDataCollection.Add(OptimizedPositionTask.LeftImage);
            DisplayedDataCollection.Add(OptimizedPositionTask.MiddleImage);
            DisplayedDataCollection.Add(OptimizedPositionTask.RightImage);
        }

        /// <summary>
        /// Start, CanStart, Stop and CanStop are virtual; in this class each delegates straight to
        /// the task.
        /// </summary>
        protected virtual void Start()
        {
            OptimizedPositionTask.Start();
        }

        protected virtual bool CanStart
        {
            get
            {
                return OptimizedPositionTask.CanStart;
            }
        }

        protected virtual void Stop()
        {
            OptimizedPositionTask.Stop();
        }

        protected virtual bool CanStop
        {
            get
            {
                return OptimizedPositionTask.CanStop;
            }
        }

        /// <summary>
        /// Refreshes Start, Stop and the input's Apply command together; it runs on task state
        /// changes and after a new position is applied.
        /// </summary>
        protected virtual void RaiseCanExecuteChangedForOptimizedPositionCommands()
        {
            StartCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
            OptimizedPositionInputViewModel.ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the new value is set; the current value stays as it was until the user applies,
        /// which is why the notification asks for Apply.
        /// </summary>
        private void OptimizedPositionTask_UpdatedOptimizedPosition(object sender, double newValue)
        {
            OptimizedPositionInputViewModel.NewOptimizedPositionInMicroMeters = newValue;
            StatusUpdateService.ReportNotification($"Press Apply to apply the calculated optimized position value.");
        }

        protected void OptimizedPositionTaskViewModel_StateChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChangedForOptimizedPositionCommands();
        }

        /// <summary>
        /// Any property change on an image refreshes the base class's commands, not the
        /// optimized-position ones.
        /// </summary>
        protected void ImageDataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaiseCanExecuteChangedForAllBaseCommands();
        }

        #endregion

        #region * Subscriptions *

        /// <summary>
        /// Only entries that implement IImageDataModel get the PropertyChanged handler; OfType
        /// skips any others.
        /// </summary>
        void SubscribeToEvents()
        {
            DisplayedDataCollection?.OfType<IImageDataModel>()?.ForEach(x =>
                x.PropertyChanged += ImageDataModel_PropertyChanged);

            if (OptimizedPositionTask != null)
            {
                OptimizedPositionTask.StateChanged += OptimizedPositionTaskViewModel_StateChanged;
                OptimizedPositionTask.UpdatedOptimizedPosition += OptimizedPositionTask_UpdatedOptimizedPosition;
                OptimizedPositionTask.InstrumentLockStateChanged += OptimizedPositionTask_InstrumentLockStateChanged;
            }

            if (this.OptimizedPositionInputViewModel != null)
            {
                this.OptimizedPositionInputViewModel.NewOptimizedPositionApplied += OptimizedPositionInputViewModel_NewOptimizedPositionApplied;
                this.OptimizedPositionInputViewModel.ErrorsChanged += OptimizedPositionInputViewModel_ErrorsChanged;
            }
        }

        /// <summary>
        /// Mirrors SubscribeToEvents handler for handler, so each handler added there is removed
        /// here.
        /// </summary>
        void UnsubscribeFromEvents()
        {
            DisplayedDataCollection?.OfType<IImageDataModel>()?.ForEach(x =>
                x.PropertyChanged -= ImageDataModel_PropertyChanged);

            if (OptimizedPositionTask != null)
            {
                OptimizedPositionTask.StateChanged -= OptimizedPositionTaskViewModel_StateChanged;
                OptimizedPositionTask.UpdatedOptimizedPosition -= OptimizedPositionTask_UpdatedOptimizedPosition;
                OptimizedPositionTask.InstrumentLockStateChanged -= OptimizedPositionTask_InstrumentLockStateChanged;
            }

            if (this.OptimizedPositionInputViewModel != null)
            {
                this.OptimizedPositionInputViewModel.NewOptimizedPositionApplied -= OptimizedPositionInputViewModel_NewOptimizedPositionApplied;
                this.OptimizedPositionInputViewModel.ErrorsChanged -= OptimizedPositionInputViewModel_ErrorsChanged;
            }
        }

        /// <summary>
        /// A change in validation errors refreshes only Apply's availability, not Start or Stop.
        /// </summary>
        private void OptimizedPositionInputViewModel_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            OptimizedPositionInputViewModel.ApplyCommand.RaiseCanExecuteChanged();
        }

        private void OptimizedPositionInputViewModel_NewOptimizedPositionApplied(object sender, EventArgs e)
        {
            RaiseCanExecuteChangedForOptimizedPositionCommands();
        }

        /// <summary>
        /// The bool argument is the new lock state and is copied as is.
        /// </summary>
        private void OptimizedPositionTask_InstrumentLockStateChanged(object sender, bool e)
        {
            IsInstrumentLocked = e;
        }
        #endregion
    }
}
