/*
 * Keeps a list of camera view models in step with the cameras that the camera service reports as
 * calibrated for the current microscope preset, and tracks which one is selected. At construction,
 * and whenever the config repository raises CurrentPresetChanged, the list is reconciled by camera
 * name. The selection is then looked up from the camera name stored for the preset. Changing the
 * selection closes a popup, tells the camera model it was selected, re-raises the four typed
 * camera properties and may open the new camera's popup. This view model owns the camera view
 * models: each is disposed when it is dropped from the list, and all of them are disposed with
 * this view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class CameraSelectionViewModel : ViewModelBase
    {
        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }
        private ICameraService CameraService { get; }
        private ICameraViewModelFactory CameraViewModelFactory { get; }

        /// <summary>
        /// Camera names in this list stay unique because additions only use names not already
        /// present; removal relies on that, since Single throws if two entries share a name.
        /// </summary>
        public ObservableCollection<ICameraViewModel<ICamera>> AvailableCameras { get; } = new ObservableCollection<ICameraViewModel<ICamera>>();

        public ICameraViewModel<ICamera> SelectedCamera
        {
            get => GetProperty<ICameraViewModel<ICamera>>();
            // The first callback closes the popup of the camera passed as Item1 of its arguments.
            // The second callback runs after the change: it tells the new camera's model it was
            // selected, re-raises the typed camera views and opens the new popup if needed. A null
            // new value skips the model call and the popup call.
            set { SetProperty(value, args => { args.Item1?.ClosePopup(); }, args => { OnCameraSelectionChanged(args.NewValue); RefreshSelectedCamera(); args.NewValue?.OpenPopupIfNecessary(); }); }
        }

        /// <summary>
        /// Each typed view is the selected camera cast to one concrete type, or null otherwise.
        /// These views are not raised by SetProperty itself, only through RefreshSelectedCamera.
        /// </summary>
        public CetaCameraViewModel CetaCamera => this.SelectedCamera as CetaCameraViewModel;
        public CetaFCameraViewModel CetaFCamera => this.SelectedCamera as CetaFCameraViewModel;
        public FalconECCameraViewModel FalconEcCamera => this.SelectedCamera as FalconECCameraViewModel;
        public BioQuantumCameraViewModel BioQuantumCamera => this.SelectedCamera as BioQuantumCameraViewModel;

        public CameraSelectionViewModel(SynchronizationContext synchronizationContext, IMicroscopeConfigRepository microscopeConfigRepository, ICameraService cameraService, ICameraViewModelFactory cameraViewModelFactory) : base(synchronizationContext)
        {
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            CameraService = cameraService ?? throw new ArgumentNullException(nameof(cameraService));
            CameraViewModelFactory = cameraViewModelFactory ?? throw new ArgumentNullException(nameof(cameraViewModelFactory));

            // The list must be filled first, because the selection is found by looking up names in
            // it.
            FillAvailableCamerasForCurrentPreset();
            SelectedCamera = GetSelectedCameraForCurrentPreset();

            // Subscribes now and unsubscribes when this view model is disposed.
            DisposableAction(MicroscopeConfigRepository,
                m => { m.CurrentPresetChanged += OnCurrentPresetChanged; }, m => { m.CurrentPresetChanged -= OnCurrentPresetChanged; });
            OnDispose(ClearCameras);
        }

        private void RefreshSelectedCamera()
        {
            RaisePropertyChanged(nameof(this.CetaCamera));
            RaisePropertyChanged(nameof(this.CetaFCamera));
            RaisePropertyChanged(nameof(this.FalconEcCamera));
            RaisePropertyChanged(nameof(this.BioQuantumCamera));
        }

        private ICameraViewModel<ICamera> GetSelectedCameraForCurrentPreset()
        {
            // If the stored name matches no listed camera, for example one not calibrated for this
            // preset, the selection becomes null.
            var selectedCameraForCurrentPreset = MicroscopeConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName);
            return AvailableCameras.FirstOrDefault(x => x.CameraName == selectedCameraForCurrentPreset);
        }

        private void OnCameraSelectionChanged(ICameraViewModel<ICamera> selectedCamera)
        {
            selectedCamera?.CameraModel.HandleSelected();
        }

        private void FillAvailableCamerasForCurrentPreset()
        {
            // Reconciles by name. For example, with A and B listed and B and C calibrated, A is
            // disposed and removed, B keeps its existing view model and state, and C is created.
            // The name snapshot is taken before removals, so the add step compares against the
            // original list.
            var calibratedCamerasForCurrentPreset = CameraService.GetCalibratedCamerasForCurrentPreset();
            var currentlyAvailableCameras = AvailableCameras.Select(x => x.CameraName).ToArray();
            var cameraToRemoveList = currentlyAvailableCameras.Except(calibratedCamerasForCurrentPreset).ToArray();
            foreach (var cameraToRemove in cameraToRemoveList)
            {
                var viewModel = AvailableCameras.Single(x => x.CameraName == cameraToRemove);
                DisposeUtils.TryDispose(viewModel);
                AvailableCameras.Remove(viewModel);
            }

            var cameraToAddList = calibratedCamerasForCurrentPreset.Except(currentlyAvailableCameras);
            foreach (var cameraToAdd in cameraToAddList)
            {
                // A name for which the service returns no camera is skipped, so the list can hold
                // fewer entries than there are calibrated names.
                var camera = CameraService.GetCamera(cameraToAdd);
                if (camera != null)
                {
                    AvailableCameras.Add(CameraViewModelFactory.CreateCameraViewModel(SynchronizationContext, camera));
                }
            }
        }

        private void ClearCameras()
        {
            foreach (var camera in AvailableCameras)
            {
                DisposeUtils.TryDispose(camera);
            }

            AvailableCameras.Clear();
        }

        private void OnCurrentPresetChanged(object sender, string e)
        {
            FillAvailableCamerasForCurrentPreset();
            SelectedCamera = GetSelectedCameraForCurrentPreset();
            // Raised explicitly after the assignment as well, so the selection and the typed views
            // are announced again once the list has been reconciled.
            RaisePropertyChanged(nameof(this.SelectedCamera));
            RefreshSelectedCamera();
        }
    }
}
