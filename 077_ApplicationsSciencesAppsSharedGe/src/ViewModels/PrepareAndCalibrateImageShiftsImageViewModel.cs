/*
 * Exposes one calibration image from a shared calibration task to a view, selected by image type,
 * with commands that move the stage to a point on that image or move and then acquire. The
 * constructor takes the matching image data model from the task's collection, binds its label and
 * builds both commands. Both commands are enabled only while an image is present and no
 * acquisition for this image type is running. Task events drive the state: acquisition changes
 * update the progress flag and the marker, and calibration completion clears and hides the marker.
 * Disposal unsubscribes and disposes the image and stage models.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.Common.Events;
using Applications.SciencesAppsShared.GeneralTem.Common.Types;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class PrepareAndCalibrateImageShiftsImageViewModel : ImageMarkerViewModel
    {
        /// <summary>
        /// Owns the image data models and performs the stage moves; its events are the only source
        /// of acquisition and calibration state here.
        /// </summary>
        readonly IPrepareAndCalibrateImageShiftsTask _prepareAndCalibrateImageShiftsTask;

        public IAsyncRelayCommand<Point?> MoveStageCommand { get; set; }

        public IAsyncRelayCommand<Point?> MoveStageAndAcquireCommand { get; set; }

        public bool IsAcquisitionInProgress
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value);
                // Command availability depends on this flag, so both commands re-query CanExecute
                // after every change.
                RaiseCanExecuteChanged();
            }
        }

        public IImageDataModel ImageDataModel
        {
            get => GetProperty<IImageDataModel>();
            set
            {
                SetProperty(value);
                RaiseCanExecuteChanged();
            }
        }

        public IStagePositionDataModel StagePositionDataModel
        {
            get => GetProperty<IStagePositionDataModel>();
            set
            {
                SetProperty(value);
                RaiseCanExecuteChanged();
            }
        }

        public string Label
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public PrepareImageShiftCalibrationImageType? ImageType
        {
            get => GetProperty<PrepareImageShiftCalibrationImageType?>();
            private set
            {
                SetProperty(value);
                RaiseCanExecuteChanged();
            }
        }

        public PrepareAndCalibrateImageShiftsImageViewModel(
            SynchronizationContext synchronizationContext,
            IPrepareAndCalibrateImageShiftsTask prepareAndCalibrateImageShiftsTask,
            IInstrumentLockService instrumentLockService,
            PrepareImageShiftCalibrationImageType imageType) :
            base(synchronizationContext)
        {
            _prepareAndCalibrateImageShiftsTask = prepareAndCalibrateImageShiftsTask.ThrowWhenNull(nameof(prepareAndCalibrateImageShiftsTask));

            // First throws if the collection holds no model with this image type, so construction
            // fails rather than binding nothing.
            var imageDataModel = _prepareAndCalibrateImageShiftsTask.ImageDataModelCollection.First(x => x.ImageType == imageType);

            // bind fields
            ImageDataModel = imageDataModel;
            // These setters run before the commands exist, which is why RaiseCanExecuteChanged
            // uses null-conditional calls.
            StagePositionDataModel = imageDataModel.StagePosition;
            ImageType = imageDataModel.ImageType;
            MarkerPoint = default;
            this.Bind(imageDataModel).Property(x => x.Label).To(vm => vm.Label);

            // The predicate ignores its parameter; a null point is filtered inside the handler
            // instead.
            MoveStageCommand = CreateCommand<Point?>(MoveStageAsync, _ => ImageDataModel.MicroscopeImage != null && !IsAcquisitionInProgress).WithLockService(instrumentLockService);
            MoveStageAndAcquireCommand = CreateCommand<Point?>(MoveStageAndAcquireAsync, _ => ImageDataModel.MicroscopeImage != null && !IsAcquisitionInProgress).WithLockService(instrumentLockService);

            // subscribe to events
            this.DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
            // Runs at disposal alongside the unsubscription registered above.
            OnDispose(() =>
            {
                ImageDataModel.TryDispose();
                StagePositionDataModel.TryDispose();
            });
        }

        void Task_AcquisitionInProgressChanged(object sender, PrepareImageShiftCalibrationAcquisitionEventArgs e)
        {
            // The flag is set only when the running acquisition is for this image type, so an
            // acquisition of another type leaves this view's commands enabled.
            IsAcquisitionInProgress = e.IsAcquisitionInProgress && e.AcquiredImageType == ImageType;
            // While acquiring, the marker is hidden with null; once finished, it jumps to the
            // stage position actually reached.
            MarkerPoint = !IsAcquisitionInProgress ? StagePositionDataModel.ActualStagePosition : default(Point?);
            // Raised although the reference is unchanged, so bindings to the model's image
            // contents refresh after an acquisition.
            RaisePropertyChanged(nameof(ImageDataModel));
        }

        void RaiseCanExecuteChanged()
        {
            MoveStageCommand?.RaiseCanExecuteChanged();
            MoveStageAndAcquireCommand?.RaiseCanExecuteChanged();
        }

        async Task MoveStageAsync(Point? stageLocationOnImage)
        {
            // A null point or unset image type makes the command a silent no-op.
            if (stageLocationOnImage is not null)
            {
                if (ImageType is not null)
                {
                    await _prepareAndCalibrateImageShiftsTask.MoveStageAsync(stageLocationOnImage.Value, ImageType.Value);
                }
            }
        }

        async Task MoveStageAndAcquireAsync(Point? stageLocationOnImage)
        {
            if (stageLocationOnImage is not null)
            {
                if (ImageType is not null)
                {
                    await _prepareAndCalibrateImageShiftsTask.MoveStageAndAcquireAsync(stageLocationOnImage.Value,ImageType.Value);
                }
            }
        }

        void SubscribeToEvents()
        {
            _prepareAndCalibrateImageShiftsTask.AcquisitionInProgressChanged += Task_AcquisitionInProgressChanged;
            _prepareAndCalibrateImageShiftsTask.CalibrationCompleted += Task_CalibrationCompleted;
        }

        void UnsubscribeFromEvents()
        {
            _prepareAndCalibrateImageShiftsTask.AcquisitionInProgressChanged -= Task_AcquisitionInProgressChanged;
            _prepareAndCalibrateImageShiftsTask.CalibrationCompleted -= Task_CalibrationCompleted;
        }

        /// <summary>
        /// Completion resets the marker position and hides it; a later finished acquisition sets
        /// the position again.
        /// </summary>
        void Task_CalibrationCompleted(object sender, EventArgs e)
        {
            MarkerPoint = default;
            ShowMarker = false;
        }
    }
}
