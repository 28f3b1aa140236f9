/*
 * View model for the phase plate activation step: it exposes start, stop and next-position
 * commands bound to an IActivatePhasePlateTask and keeps their enabled state current. Whenever the
 * task raises StateChanged, every command re-queries its can-execute predicate, which reads the
 * task's Can* flags. Becoming active calls the task's OnEnter, and becoming inactive calls OnExit
 * and refreshes the base commands.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels {
    using System;
    using System.Threading;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
    using Rendario.Applications.Common.Services;
    using JalsaFen.Core.Utilities.Extensions;

    public class ActivatePhasePlateTaskViewModel : ActiveAwareViewModelBaseWithImage, IOptionalAware {
        public ActivatePhasePlateTaskViewModel(SynchronizationContext synchronizationContext,
                                                [NotNull] IActivatePhasePlateTask task,
                                                [NotNull] IInstrumentLockService lockService,
                                                [NotNull] IImageExporter imageExporter) : base(synchronizationContext, imageExporter) {

            // A null task throws here, before any command or subscription refers to it.
            Task = task.ThrowWhenNull(nameof(task));
            imageExporter.ThrowWhenNull(nameof(imageExporter));

            // The second lambda is each command's can-execute check, so commands follow the task's
            // current flags. Start and next-position are wrapped with the lock service; stop is
            // not.
            StartActivationCommand = CreateCommand(Task.Start, () => Task.CanStart).WithLockService(lockService);
            StopActivationCommand = CreateCommand(Task.Stop, () => Task.CanStop);
            NextPositionCommand = CreateCommand(Task.MoveToNextPositionStart, () => Task.CanMoveToNextPositionStart).WithLockService(lockService);

            // Pairs the StateChanged subscription with its removal, so the handler is registered
            // on the task only while this view model holds it.
            DisposableAction(Task, t => t.StateChanged += OnTaskStateChanged, t => t.StateChanged -= OnTaskStateChanged);
            // Read once at construction, so a later change in the task's phase plate availability
            // is not reflected here.
            IsAvailable = Task.IsPhasePlateAvailable;

        }

        public IActivatePhasePlateTask Task { get; }

        public IRelayCommand StartActivationCommand { get; }
        public IRelayCommand StopActivationCommand { get; }
        public IRelayCommand NextPositionCommand { get; }

        public bool IsAvailable { get; set; }
        public IImageDataModel? SelectedImage {
            get => GetProperty<IImageDataModel>();
            set => SetProperty(value);
        }
        protected override void OnIsActiveChanged() {
            base.OnIsActiveChanged();



            if (IsActive) {
                Task.OnEnter();
            }
            else {
                // Base commands are refreshed only on exit, after the task has left, because their
                // can-execute state may depend on what OnExit changed.
                Task.OnExit();
                RaiseCanExecuteChangedForAllBaseCommands();
            }
        }

        /// <summary>
        /// The state change may alter any Can* flag, so all three commands and the base ones
        /// re-query.
        /// </summary>
        private void OnTaskStateChanged(object sender, EventArgs e) {
            StartActivationCommand.RaiseCanExecuteChanged();
            StopActivationCommand.RaiseCanExecuteChanged();
            NextPositionCommand.RaiseCanExecuteChanged();
            RaiseCanExecuteChangedForAllBaseCommands();
        }
    }
}
