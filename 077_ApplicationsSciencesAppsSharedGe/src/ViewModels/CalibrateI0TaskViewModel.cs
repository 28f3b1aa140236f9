/*
 * Drives the I0 calibration screen. The view model turns ICalibrateI0Task operations into commands
 * whose can-execute checks read the task's Can flags, and wraps most of them with the instrument
 * lock service. It listens for task property changes and image data changes and refreshes the
 * commands when they fire. The task's info events become an OK/Cancel prompt, and the user's
 * answer is written back into the event args. Circle diameter follows the task through a two-way
 * binding, and availability is decided once, during construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using Prism.Interactivity.InteractionRequest;
using static JalsaFen.Core.Utilities.Extensions.GenericsUtils;
using static Applications.SciencesAppsShared.InfrastructureWpf.ViewModels.RelayCommandExtensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class CalibrateI0TaskViewModel : ActiveAwareViewModelBaseWithImage, IOptionalAware
    {
        public CalibrateI0TaskViewModel(
            SynchronizationContext synchronizationContext,
            [NotNull] ICalibrateI0Task task,
            [NotNull] II0PresetService i0PresetService,
            [NotNull] IInstrumentLockService lockService,
            [NotNull] IImageExporter imageExporter,
            [NotNull]
            IMicroscopeService microscopeService) : base(synchronizationContext, imageExporter)
        {
            Task = task.ThrowWhenNull(nameof(task));
            I0PresetService = i0PresetService.ThrowWhenNull(nameof(i0PresetService));
            InstrumentLockService = lockService.ThrowWhenNull(nameof(lockService));
            imageExporter.ThrowWhenNull(nameof(imageExporter));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            // Each predicate reads a flag on the task, and the UI asks for it again only when the
            // handlers below raise CanExecuteChanged. Current and all-position calibration share
            // the same CanCalibrate gate.
            PreviewCommand = CreateCommand(async () => await Task.AcquireImageAsync(), () => Task.CanAcquire).WithLockService(InstrumentLockService);
            RemoveI0MeasurementsCommand = CreateCommand(DeleteAllMeasurements, () => Task.CanDeleteAll).WithLockService(InstrumentLockService);
            GetStagePositionAndDiameterCommand = CreateCommand(Task.UseCurrentPosition, () => Task.CanGetStage).WithLockService(InstrumentLockService);
            CalibrateCurrentCommand = CreateCommand(Task.MeasureCurrent, () => Task.CanCalibrate).WithLockService(InstrumentLockService);
            CalibrateAllCommand = CreateCommand(Task.MeasureAll, () => Task.CanCalibrate).WithLockService(InstrumentLockService);
            // Stop is the only command here that is not wrapped with the lock service.
            StopCommand = CreateCommand(Task.CalibrateI0Stop, () => Task.CanStop);
            // A null point is accepted and ignored. The command is enabled only while the main
            // image holds a microscope image (see CanMoveStage).
            MoveStageCommand = CreateCommand<Point?>(point => {  if (point != null) Task.MoveStageHere(point.Value); }, _ => CanMoveStage).WithLockService(InstrumentLockService);
            DeleteAllInteractionRequest = new InteractionRequest<MessageBoxNotification>();
            MoveStageInfoInteractionRequest = new InteractionRequest<MessageBoxNotification>();

            // Subscription and unsubscription are handed over as a matched pair. Every handler
            // attached in SubscribeToEvents must also be removed in UnsubscribeFromEvents.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);

            this.Bind(Task).Property(x => x.CircleDiameter).To(x => x.CircleDiameter).TwoWay();
            // This is evaluated only once, here. This class does not recompute IsAvailable if the
            // beam current changes later.
            IsAvailable = CheckVisibility();
        }

        #region Private
        private II0PresetService I0PresetService { get; }
        private IInstrumentLockService InstrumentLockService { get; }
        private IMicroscopeService MicroscopeService { get; }

        private void SubscribeToEvents()
        {
            Task.PropertyChanged += OnTaskPropertyChanged;
            Task.InfoEvent += OnInfoEvent;
            // ReSharper disable once PossibleNullReferenceException
            Task.ImageData.PropertyChanged += OnImageDataPropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            Task.PropertyChanged -= OnTaskPropertyChanged;
            Task.InfoEvent -= OnInfoEvent;
            Task.ImageData.PropertyChanged -= OnImageDataPropertyChanged;
        }

        private void OnImageDataPropertyChanged(object sender, PropertyChangedEventArgs args) => RaiseCanExecuteChangedForAllBaseCommands();

        private void OnInfoEvent(object sender, ConfirmationWithMessageEventArgs withMessageEventArgs)
        {
            var moveStageConfirmation = new MessageBoxNotification()
            {
                Title = "I0 Settings changed",
                Content = withMessageEventArgs.Message,
                AllowedUserResponses = MessageBoxButton.OKCancel
            };
            MoveStageInfoInteractionRequest.Raise(moveStageConfirmation);
            // The response is read as soon as Raise returns, so the handler must finish the dialog
            // before returning. Confirmed is true only for OK; Cancel or any other response leaves
            // it false.
            withMessageEventArgs.Confirmed = moveStageConfirmation.UserResponse == MessageBoxResult.OK;
        }

        private void OnTaskPropertyChanged(object sender, PropertyChangedEventArgs e) => RaiseCanExecuteChanged();

        /// <summary>
        /// The casts assume each command object also implements IRaiseCanExecuteChanged. If one
        /// does not, the cast throws InvalidCastException.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            // ReSharper disable SuspiciousTypeConversion.Global
            ((IRaiseCanExecuteChanged) PreviewCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) RemoveI0MeasurementsCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) GetStagePositionAndDiameterCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) CalibrateCurrentCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) CalibrateAllCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) StopCommand).RaiseCanExecuteChanged();
            // ReSharper restore SuspiciousTypeConversion.Global
        }


        /// <summary>
        /// Example: offline returns true without querying the microscope; online with
        /// GetBeamCurrent returning null gives true; online with a value such as 2.5 gives false.
        /// </summary>
        private bool CheckVisibility()
        {
            if (OfflineApplicationHelper.IsOffline())
            {
                return true;
            }

            var beam = MicroscopeService.GetBeamCurrent();
            return !beam.HasValue;
        }

        #endregion

        #region Public
        public ICalibrateI0Task Task { get; }
        public IAsyncRelayCommand PreviewCommand { get; }
        public IRelayCommand RemoveI0MeasurementsCommand { get; }
        public IRelayCommand GetStagePositionAndDiameterCommand { get; }
        public IRelayCommand CalibrateCurrentCommand { get; }
        public IRelayCommand CalibrateAllCommand { get; }
        public IRelayCommand StopCommand { get; }
        public IRelayCommand<Point?> MoveStageCommand { get; }
        public InteractionRequest<MessageBoxNotification> DeleteAllInteractionRequest { get; }
        public InteractionRequest<MessageBoxNotification> MoveStageInfoInteractionRequest { get; }
        public bool IsAvailable { get; set; }

        private bool CanMoveStage => Task.ImageData.MainImage.MicroscopeImage != null;

        /// <summary>
        /// The getter supplies a factory that copies the service's presets into a list. A null
        /// result from the service stays null and does not become an empty list.
        /// </summary>
        public IList<KeyValuePair<string, string>> I0Presets
        {
            get =>
                GetProperty(() => {
                    var presets = I0PresetService.GetI0Presets();
                    return presets?.ToList();
                });
            set => SetProperty(value);
        }


        public double? CircleDiameter
        {
            get => GetProperty<double?>();
            set => SetProperty(value);
        }

        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();
            // Image data is reset only when Task.CanStop is false, so an image survives activation
            // changes while the task reports it can be stopped.
            if (!Task.CanStop)
            {
                Task.ImageData?.Reset();
            }
            RaiseCanExecuteChanged();
            Task.UpdateI0CalStatusText();
        }

        private void DeleteAllMeasurements()
        {
            var confirmDeleteAllMeasurementsConfirmation = new MessageBoxNotification()
            {
                Title = Resources.DeleteAllMeasurementsUserAction_Header,
                Content = Resources.DeleteAllMeasurementsUserAction_Content,
                AllowedUserResponses = MessageBoxButton.YesNo
            };
            DeleteAllInteractionRequest.Raise(confirmDeleteAllMeasurementsConfirmation);
            // Only an explicit Yes deletes. No, or any other response, leaves the measurements
            // untouched.
            if (confirmDeleteAllMeasurementsConfirmation.UserResponse == MessageBoxResult.Yes)
            {
                Task.DeleteAllMeasurements();
            }
        }
        #endregion
    }
}
