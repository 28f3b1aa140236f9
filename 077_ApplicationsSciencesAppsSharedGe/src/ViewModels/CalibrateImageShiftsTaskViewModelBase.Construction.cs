using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using static JalsaFen.Core.Utilities.Extensions.GenericsUtils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// The construction of the image shift calibration screen: one marker for each image of the task (low, then high
    /// magnification, as the image filter lets them through), each marker's point bound both ways to the task's
    /// feature point of its image; starting and resetting wait for the instrument lock, the commands of a running
    /// calibration don't, since the calibration holds the lock itself.
    /// </summary>
    public partial class CalibrateImageShiftsTaskViewModelBase<T>
    {
        public CalibrateImageShiftsTaskViewModelBase(SynchronizationContext synchronizationContext, T task,
            IInstrumentLockService instrumentLockService, IImageExporter imageExporter)
            : base(synchronizationContext, imageExporter)
        {
            Task = task.ThrowWhenNull(nameof(task));
            InstrumentLockService = instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));
            _imageDisplayList = ImageFilter(new List<IImageDataModel> { Task.LmImage, Task.HmImage })
                .Select(image => CreateMarker(synchronizationContext, image)).ToList();
            SelectedImageMarkerModel = _imageDisplayList.FirstOrDefault();

            ResetCalibrationCommand = CreateCommand(Task.CalibrateImageShiftDeleteCal, () => Task.CanReset).WithLockService(InstrumentLockService);
            StartCalibrationCommand = CreateCommand(Task.CalibrateImageShiftStart, () => Task.CanStart).WithLockService(InstrumentLockService);
            StopCalibrationCommand = CreateCommand(Task.CalibrateImageShiftStop, () => Task.CanStop);
            ReAcquireCommand = CreateCommand(Task.ReAcquire, () => Task.CanReAcquire);
            ProceedCommand = CreateCommand(Task.CalibrateImageShiftAccept, () => Task.CanProceed);

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        private ImageMarkerViewModel CreateMarker(SynchronizationContext synchronizationContext, IImageDataModel image)
        {
            bool lowMagnification = ReferenceEquals(image, Task.LmImage);
            var marker = new ImageMarkerViewModel(synchronizationContext) { ImageDataModel = image, Identifier = lowMagnification ? "LMImage" : "HMImage" };
            if (lowMagnification)
            {
                marker.Bind(Task).Property(t => t.LmPoint).To(m => m.MarkerPoint).TwoWay();
            }
            else
            {
                marker.Bind(Task).Property(t => t.HmPoint).To(m => m.MarkerPoint).TwoWay();
            }

            return marker;
        }
    }
}
