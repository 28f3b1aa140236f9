/*
 * Backs the image-shift calibration screen, generic over the concrete calibration task type. The
 * view model keeps a list of image marker view models and listens to their image data models, to
 * the task's state changes and to the instrument lock. A task state change refreshes the five
 * calibration commands, shows or hides every marker and re-announces CanChangePreset. A lock
 * change re-announces only CanChangePreset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Algorithms;
using Rendario.Applications.Common.Services;
using Microsoft.Practices.ObjectBuilder2;
using static JalsaFen.Core.Utilities.Extensions.GenericsUtils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// Because T is covariant, a view model over a derived task type can be used where the
    /// interface over ICalibrateImageShiftsTask is expected.
    /// </summary>
    public interface ICalibrateImageShiftsTaskViewModel<out T>
        where T : class, ICalibrateImageShiftsTask
    {
        T Task { get; }
    }

    public partial class CalibrateImageShiftsTaskViewModelBase<T> : ActiveAwareViewModelBaseWithImage, ICalibrateImageShiftsTaskViewModel<T>
        where T: class, ICalibrateImageShiftsTask
    {
        public T Task { get; }

        private readonly List<ImageMarkerViewModel> _imageDisplayList;
        
        private void SubscribeToEvents() 
        {
            // This adds one handler per image data model in the list. UnsubscribeFromEvents
            // removes exactly these, so the two methods must stay in step.
            _imageDisplayList.Select(x => x.ImageDataModel).ForEach(x => x.PropertyChanged += OnImageDataModelPropertyChanged);
            Task.StateChanged += Task_StateChanged;
            InstrumentLockService.LockStateChanged += OnLockStateChanged;
        }

        private void UnsubscribeFromEvents()
        {
            _imageDisplayList.Select(x => x.ImageDataModel).ForEach(x => x.PropertyChanged -= OnImageDataModelPropertyChanged);
            Task.StateChanged -= Task_StateChanged;
            InstrumentLockService.LockStateChanged -= OnLockStateChanged;
        }

        private void Task_StateChanged(object sender, System.EventArgs e)
        {
            ((IRaiseCanExecuteChanged) ResetCalibrationCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) StartCalibrationCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) StopCalibrationCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) ReAcquireCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged) ProceedCommand).RaiseCanExecuteChanged();
            // Marker visibility depends on Task.CanProceed, so it is re-checked whenever the task
            // state moves.
            ReevaluateMarkerVisibility();
            RaisePropertyChanged(nameof(CanChangePreset));
        }

        private void OnLockStateChanged(object sender, System.EventArgs args)
        {
            RaisePropertyChanged(nameof(CanChangePreset));
        }

        private void OnImageDataModelPropertyChanged(object sender, PropertyChangedEventArgs args) => RaiseCanExecuteChangedForAllBaseCommands();

        private IInstrumentLockService InstrumentLockService { get; }

        /// <summary>
        /// This is true only when the instrument is unlocked and the task can reset. A locked
        /// instrument disables preset changes even when CanReset is true.
        /// </summary>
        public bool CanChangePreset => !InstrumentLockService.IsLocked() && Task.CanReset;
        
        /// <summary>
        /// All markers share one visibility: every marker is shown while the task can proceed, and
        /// every marker is hidden otherwise.
        /// </summary>
        private void ReevaluateMarkerVisibility()
        {
            if(Task.CanProceed)
            {
                _imageDisplayList.ForEach(x => x.ShowMarker = true);
            }
            else
            {
                _imageDisplayList.ForEach(x => x.ShowMarker = false);
            }
        }

        #region Public

        public IRelayCommand ResetCalibrationCommand { get; }
        public IRelayCommand StartCalibrationCommand { get; }
        public IRelayCommand StopCalibrationCommand { get; }
        public IRelayCommand ReAcquireCommand { get; }
        public IRelayCommand ProceedCommand { get; }

        public ImageMarkerViewModel SelectedImageMarkerModel
        {
            get => GetProperty<ImageMarkerViewModel>();
            set => SetProperty(value);
        }

        public IEnumerable<ImageMarkerViewModel> ImageDataCollection => _imageDisplayList;

        #endregion

        /// <summary>
        /// By default the collection passes through unchanged. Derived view models can override
        /// this to narrow which image data models are shown.
        /// </summary>
        protected virtual IEnumerable<IImageDataModel> ImageFilter(List<IImageDataModel> preparationTaskImageDataCollection) => preparationTaskImageDataCollection;
    }
}
