/*
 * Builds the settings screen: the constructor checks each dependency, creates the commands and
 * hands SubscribeToEvents and UnsubscribeFromEvents to DisposableAction as a pair. The acquire,
 * preview and stage commands are wrapped with the instrument lock service. Acquiring and
 * previewing need a selected camera and no acquisition in progress. Moving the stage needs only a
 * point, and moving and acquiring needs both. The image navigation commands forward to the task's
 * image data view and read its Can properties, so their state follows the index that view keeps.
 */
using System;
using System.Threading;
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// The construction of the acquisition and optics settings screen: acquiring, previewing and moving the stage wait
    /// for the instrument lock and for a selected camera; the image operations follow what the task's image view
    /// holds.
    /// </summary>
    public abstract partial class AcquisitionAndOpticsSettingsViewModelBase<T>
    {
        protected AcquisitionAndOpticsSettingsViewModelBase(SynchronizationContext synchronizationContext, T task, IImageExporter imageExporter,
            IInstrumentLockService instrumentLockService, PresetSelectionViewModel presetSelection, CameraSelectionViewModel cameraSelection,
            OpticsSettingsViewModel opticsSettings, IMicroscopeService microscopeService, IStatusUpdateService statusUpdateService,
            IMicroscopeSettingsInputOptionsService inputOptionsService)
            : base(synchronizationContext, imageExporter)
        {
            // A null task throws here, before any command that reads Task.ImageDataView is built.
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            Task = task;
            PresetSelection = presetSelection.ThrowWhenNull(nameof(presetSelection));
            CameraSelection = cameraSelection.ThrowWhenNull(nameof(cameraSelection));
            OpticsSettings = opticsSettings.ThrowWhenNull(nameof(opticsSettings));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            _inputOptionsService = inputOptionsService.ThrowWhenNull(nameof(inputOptionsService));
            // The lock service is checked but not stored; only the commands built below take it.
            instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));

            AcquireImageCommand = CreateCommand(ResetAndAcquirePreviewImageAsync, CanAcquire).WithLockService(instrumentLockService);
            PreviewCommand = CreateCommand(PreviewAsync, CanAcquire).WithLockService(instrumentLockService);
            MoveStageCommand = CreateCommand<Point?>(MoveStage, p => p.HasValue).WithLockService(instrumentLockService);
            MoveStageAndAcquireCommand = CreateCommand<Point?>(MoveStageAndAcquire, p => p.HasValue && CanAcquire()).WithLockService(instrumentLockService);
            MoveToPreviousCommand = CreateCommand(() => Task.ImageDataView.MoveToPrevious(), () => Task.ImageDataView.CanMoveToPrevious);
            MoveToNextCommand = CreateCommand(() => Task.ImageDataView.MoveToNext(), () => Task.ImageDataView.CanMoveToNext);
            LoadIntegratedImageCommand = CreateCommand(() => Task.ImageDataView.LoadIntegratedImage(), () => Task.ImageDataView.CanLoadIntegratedImage);
            ClearDisplayCommand = CreateCommand(() => Task.ImageDataView.Reset());
            ReloadSettingsCommand = CreateCommand(() => CameraSelection.SelectedCamera?.Reload());

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        /// <summary>
        /// True while the task's navigation is unlocked, that is while it acquires or moves the stage.
        /// </summary>
        public bool IsRunning
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// Shared by the acquire, preview and move-and-acquire commands; a running acquisition
        /// disables all three.
        /// </summary>
        private bool CanAcquire() => CameraSelection.SelectedCamera != null && !IsAcquisitionInProgress;
    }
}
