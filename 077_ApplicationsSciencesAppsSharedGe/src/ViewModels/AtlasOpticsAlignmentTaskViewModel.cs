/*
 * View model for the atlas optics alignment step: it wraps an IAtlasOpticsAlignmentTask with
 * acquire, reset, accept and stop commands, each guarded by the instrument lock service.
 * Availability is decided once at construction from the instrument mode and hardware
 * configuration. Task events drive the UI: StatusUpdated refreshes every command and the status
 * text, image changes refresh the base commands, and ImageShiftPoint changes update
 * ImageShiftOnImage. That property converts between the task's centre-relative shift and
 * coordinates on the displayed image.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels {
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;

    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Types;
    using Applications.SciencesAppsShared.Types.Helpers;
    using JalsaFen.Core.Utilities.Extensions;

    public class AtlasOpticsAlignmentTaskViewModel : ActiveAwareViewModelBaseWithImage, IOptionalAware {

        private static ILogMessage Log { get; } = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(AtlasOpticsAlignmentTaskViewModel));

        public AtlasOpticsAlignmentTaskViewModel(SynchronizationContext synchronizationContext,
            IAtlasOpticsAlignmentTask task,
            IMicroscopeService microscopeService,
            IImageExporter imageExporter,
            IInstrumentLockService instrumentLockService) : base(synchronizationContext, imageExporter) {
            Task = task;

            imageExporter.ThrowWhenNull(nameof(imageExporter));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));

            // True only in microscope mode and when at least one of these holds: temperature
            // control, AutoloaderX, an automated cryo box or a Tundra system. The checks stop at
            // the first true one.
            IsAvailable = OmpFactory.Instrument.Mode == InstrumentMode.Microscope &&
                          (IsTemperatureControlAvailable() ||
                           IsAutoloaderXAvailable() ||
                           OmpFactory.Instrument.Configuration.AutomatedCryoBoxAvailable ||
                           MicroscopeServiceHelpers.IsTundraSystem());
            AcquireCommand = CreateCommand(Task.Acquire, () => Task.CanAcquire).WithLockService(instrumentLockService);
            ResetCommand = CreateCommand(Task.Reset, () => Task.CanReset).WithLockService(instrumentLockService);
            AcceptCommand = CreateCommand(Task.Accept, () => Task.CanAccept).WithLockService(instrumentLockService);
            StopCommand = CreateCommand(Task.Stop, () => Task.CanStop).WithLockService(instrumentLockService);
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }
        private bool IsAutoloaderXAvailable() {
            return MicroscopeService.IsAutoloaderXAvailable();
        }

        /// <summary>
        /// Temperature control counts only when an autoloader is configured. Any exception while
        /// reading its availability is logged and treated as false, so the constructor still
        /// completes.
        /// </summary>
        private bool IsTemperatureControlAvailable() {
            if (!OmpFactory.Instrument.Configuration.AutoloaderAvailable) {
                return false;
            }

            try {
                return OmpFactory.Instrument.TemperatureControl.IsAvailable;
            }
            catch {
                Log.Developer2.Error(nameof(IsTemperatureControlAvailable), "Error getting Temperature control availability.");
                return false;
            }
        }

        /// <summary>
        /// The removal in UnsubscribeFromEvents must mirror these three lines, so a handler added
        /// here also needs removing there.
        /// </summary>
        private void SubscribeToEvents() {
            Task.StatusUpdated += OnTaskUpdateStatus;
            Task.Image.PropertyChanged += OnImagePropertyChange;
            Task.PropertyChanged += OnTaskPropertyChange;

        }

        private void UnsubscribeFromEvents() {
            Task.StatusUpdated -= OnTaskUpdateStatus;
            Task.Image.PropertyChanged -= OnImagePropertyChange;
            Task.PropertyChanged -= OnTaskPropertyChange;
        }

        private void OnImagePropertyChange(object s, PropertyChangedEventArgs e) {
            RaiseCanExecuteChangedForAllBaseCommands();
        }

        /// <summary>
        /// Only ImageShiftPoint matters here; raising ImageShiftOnImage makes bindings re-read the
        /// converted point.
        /// </summary>
        private void OnTaskPropertyChange(object s, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("ImageShiftPoint")) {
                RaisePropertyChanged(nameof(ImageShiftOnImage));
            }
        }
        public IAtlasOpticsAlignmentTask Task { get; }

        public IMicroscopeService MicroscopeService { get; }

        /// <summary>
        /// Recomputed from the task state on each read; OnTaskUpdateStatus raises its change
        /// notification.
        /// </summary>
        public string AlignmentStatus => Task.State.ToDescriptionString();
        public IAsyncRelayCommand AcquireCommand { get; }
        public IRelayCommand ResetCommand { get; }
        public IRelayCommand AcceptCommand { get; }
        public IRelayCommand StopCommand { get; }

        /// <summary>
        /// A status update can change every Can* flag and the state, so all four commands and the
        /// status text are refreshed together.
        /// </summary>
        private void OnTaskUpdateStatus(object sender, EventArgs e) {
            AcquireCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            AcceptCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(nameof(AlignmentStatus));
        }

        public bool IsAvailable { get; set; }

        /// <summary>
        /// The task stores the shift relative to the image centre; adding half the image size gives
        /// image coordinates. For a 1024×1024 image, a shift of (10, −20) becomes (522, 492). It is
        /// null when there is no image or no shift.
        /// </summary>
        public Point? ImageShiftOnImage {
            get => Task.Image.MainImage.MicroscopeImage is not null && Task.ImageShiftPoint is not null
                ? new Point(Task.ImageShiftPoint.Value.X + Task.Image.MainImage.MicroscopeImage.Size.Width / 2,
                    Task.ImageShiftPoint.Value.Y + Task.Image.MainImage.MicroscopeImage.Size.Height / 2)
                : null;
            // The inverse of the getter: (522, 492) on a 1024×1024 image stores (10, −20).
            // Assigning null leaves the task's shift unchanged.
            set {
                if (value != null) {
                    Task.ImageShiftPoint = new Point(value.Value.X - Task.Image.MainImage.MicroscopeImage.Size.Width / 2,
                        value.Value.Y - Task.Image.MainImage.MicroscopeImage.Size.Height / 2);
                }
            }
        }
    }
}
