/*
 * Drives the image filter comparison screen: acquiring a first and a second image, comparing them,
 * choosing a filter preset, and importing or exporting filter settings through file dialogs. The
 * acquire and compare commands wrap the task's async methods and are bound to the instrument lock
 * service, while import and export raise interaction requests and then call the task with the
 * chosen path. The four image data models of the task are gathered into one list that both feeds
 * the view and is watched for property changes, which re-query every command's can-execute so
 * Compare becomes available once both top images exist. Selecting a preset resets the images
 * before the service receives the new preset.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Extensions;

#endregion

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public sealed class ImageFiltersSettingsTaskViewModel : ActiveAwareViewModelBaseWithImage
    {
        /// <summary>
        /// Fixed in the constructor to the task's four image models; serves as ImageDataCollection
        /// and as the set of objects whose changes refresh the commands.
        /// </summary>
        private readonly List<IImageDataModel> _imageDataCollection;

        #region Services

        private IImageFiltersPresetService ImageFiltersPresetService { get; }

        private IInstrumentLockService InstrumentLockService { get; }

        #endregion

        /// <summary>
        /// The acquire predicates never block their commands by themselves.
        /// </summary>
        private bool CanAcquireFirstImage => true;

        private bool CanAcquireSecondImage => true;

        /// <summary>
        /// Both top images must hold a microscope image; after only the first acquisition this is
        /// false and Compare stays disabled.
        /// </summary>
        private bool CanCompareImages => ImageFiltersSettingsTask.LeftTopImageDataModel.MicroscopeImage != null &&
                                         ImageFiltersSettingsTask.RightTopImageDataModel.MicroscopeImage != null;

        #region Commands

        public IImageFiltersSettingsTask ImageFiltersSettingsTask { get; }

        public ImageFilterSettingsViewModel ImageFilterSettingsViewModel { get; }

        public IAsyncRelayCommand AcquireFirstCommand { get; }

        public IAsyncRelayCommand AcquireSecondCommand { get; }

        public IAsyncRelayCommand CompareCommand { get; }

        public IRelayCommand ImportFilterCommand { get; }

        public IRelayCommand ExportFilterCommand { get; }

        #endregion

        #region Interaction Requests

        public InteractionRequest<FileDialogConfirmation> ExportFilterRequest { get; }

        public InteractionRequest<FileDialogConfirmation> ImportFilterRequest { get; }

        #endregion

        #region Image Data Collection

        public IEnumerable<IImageDataModel> ImageDataCollection => _imageDataCollection;

        public IImageDataModel SelectedImageDataModel
        {
            get => GetProperty<IImageDataModel>();
            set => SetProperty(value);
        }

        #endregion

        public IList<KeyValuePair<string, string>> Presets
        {
            get
            {
                // The factory copies the service's presets into a list, or yields null when the
                // service returns null.
                return GetProperty(() =>
                    {
                        var presets = ImageFiltersPresetService.ImageFiltersPresets();
                        return presets?.ToList();
                    }
                );
            }
            set => SetProperty(value);
        }

        public bool IsInstrumentLocked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string SelectedImageFiltersPreset
        {
            get => GetProperty(() => ImageFiltersPresetService.SelectedImageFiltersPreset);
            set
            {
                // A null selection is ignored, so clearing the selection in the view leaves the
                // current preset in place.
                if (value != null)
                {
                    // The new value is passed to OnImageFiltersPresetChanged, which resets the
                    // images and forwards the preset to the service.
                    SetProperty(value, args => OnImageFiltersPresetChanged(args.newValue));
                }
            }
        }

        public ImageFiltersSettingsTaskViewModel([NotNull]SynchronizationContext synchronizationContext,
            
            [NotNull] IImageFiltersSettingsTask imageFiltersSettingsTask,
            [NotNull] IImageFiltersPresetService imageFiltersPresetService,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] IImageExporter imageExporter,
            [NotNull] ImageFilterSettingsViewModel imageFilterSettingsViewModel) : base(synchronizationContext, imageExporter)
        {
            ImageFiltersSettingsTask = imageFiltersSettingsTask.ThrowWhenNull();
            ImageFiltersPresetService = imageFiltersPresetService.ThrowWhenNull();
            InstrumentLockService = instrumentLockService.ThrowWhenNull();
            // The exporter was already handed to the base constructor; here it is only checked.
            imageExporter.ThrowWhenNull();
            ImageFilterSettingsViewModel = imageFilterSettingsViewModel.ThrowWhenNull();

            // Each acquire or compare command runs the task's async method, uses the given
            // predicate as can-execute and is bound to the instrument lock service.
            AcquireFirstCommand = CreateCommand(ImageFiltersSettingsTask.AcquireFirstImageAsync,
                    () => CanAcquireFirstImage)
                .WithLockService(InstrumentLockService);

            AcquireSecondCommand = CreateCommand(ImageFiltersSettingsTask.AcquireSecondImageAsync,
                    () => CanAcquireSecondImage)
                .WithLockService(InstrumentLockService);

            CompareCommand = CreateCommand(ImageFiltersSettingsTask.CompareImagesAsync, () => CanCompareImages)
                .WithLockService(InstrumentLockService);

            
            // Import and export have no can-execute predicate here.
            ImportFilterCommand = CreateCommand(ImportFilterSettings);
            ExportFilterCommand = CreateCommand(ExportFilterSettings);

            ImportFilterRequest = new InteractionRequest<FileDialogConfirmation>();
            ExportFilterRequest = new InteractionRequest<FileDialogConfirmation>();

            // Order here is the order the view receives: left top, right top, unfiltered
            // cross-correlation, filtered cross-correlation.
            _imageDataCollection = new List<IImageDataModel>
            {
                ImageFiltersSettingsTask.LeftTopImageDataModel,
                ImageFiltersSettingsTask.RightTopImageDataModel,
                ImageFiltersSettingsTask.CcUnfilteredImageDataModel,
                ImageFiltersSettingsTask.CcFilteredImageDataModel
            };

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        [SuppressMessage("CodeQuality",
            "S3885:\"Assembly.Load\" should be used",
            Justification = "Need to set file name and extension as filter followed by multiple search patterns." +
                            "Current dictory is set back in the main thread to prevent InvalidOperationException")]
        [SuppressMessage("Design", "S3885:\"Assembly.Load\" should be used")]
        private void ImportFilterSettings()
        {
            // The filter string is display text, a pipe, then the pattern, as file dialogs expect,
            // limiting choices to .sxml files.
            var confirmation = new FileDialogConfirmation
            {
                Title = Properties.Resources.ImportSettingsFileDialogTitle,
                Content = Properties.Resources.SettingsFileCaptionForFilter + " (*.sxml)|*.sxml"
            };
            // The directory saved before the dialog is restored right after it, in case the dialog
            // changed the process's current directory.
            var currentDir = Environment.CurrentDirectory;
            ImportFilterRequest.Raise(confirmation);
            Environment.CurrentDirectory = currentDir;
            // A cancelled dialog leaves settings untouched; only a confirmed one imports from the
            // chosen path.
            if (confirmation.Confirmed) ImageFiltersSettingsTask.ImportSettings(confirmation.FilePath);
        }
        
        [SuppressMessage("CodeQuality",
            "S3885:\"Assembly.Load\" should be used",
            Justification = "Need to set file name and extension as filter followed by multiple search patterns." +
                            "Current dictory is set back in the main thread to prevent InvalidOperationException")]
        [SuppressMessage("Design", "S3885:\"Assembly.Load\" should be used")]
        private void ExportFilterSettings()
        {
            var confirmation = new FileDialogConfirmation
            {
                Title = Properties.Resources.ExportSettingsFileDialogTitle,
                Content = Properties.Resources.SettingsFileCaptionForFilter + " (*.sxml)|*.sxml"
            };
            var currentDir = Environment.CurrentDirectory;
            // Same save, raise, restore sequence as import; only a confirmed dialog triggers the
            // export.
            ExportFilterRequest.Raise(confirmation);
            Environment.CurrentDirectory = currentDir;
            if (confirmation.Confirmed) ImageFiltersSettingsTask.ExportSettings(confirmation.FilePath);
        }

        private void SubscribeToEvents()
        {
            // Each model is cast to INotifyPropertyChanged; a model lacking that interface would
            // throw InvalidCastException here.
            _imageDataCollection.ForEach(x => { ((INotifyPropertyChanged) x).PropertyChanged += OnPropertyChanged; });

            // The lock state comes from the task's event, not from the lock service.
            ImageFiltersSettingsTask.InstrumentLockStateChanged += OnLockStateChanged;
        }

        private void UnsubscribeFromEvents()
        {
            _imageDataCollection.ForEach(x => { ((INotifyPropertyChanged) x).PropertyChanged -= OnPropertyChanged; });

            ImageFiltersSettingsTask.InstrumentLockStateChanged -= OnLockStateChanged;
        }

        [SuppressMessage("Roslynator", "RCS1213:Remove unused member declaration.", Justification = "It is used nonetheless.")]
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Any property change on any of the four models re-queries every command, e.g. Compare
            // turns on once the right top image arrives.
            RaiseCanExecuteChangedForAllBaseCommands();
        }
        
        [SuppressMessage("Roslynator", "RCS1213:Remove unused member declaration.", Justification = "It is used nonetheless.")]
        private void OnLockStateChanged(object sender, bool e)
        {
            // Copies the lock state reported by the task into a bindable property.
            IsInstrumentLocked = e;
        }

        private void OnImageFiltersPresetChanged(string selectedImageFiltersPreset)
        {
            // Images acquired under the old preset are reset first, and Compare is re-queried
            // because its predicate depends on the top images; only then is the service given the
            // new preset.
            ImageFiltersSettingsTask.ResetAllImages();
            CompareCommand.RaiseCanExecuteChanged();
            ImageFiltersPresetService.SelectedImageFiltersPreset = selectedImageFiltersPreset;
        }
    }
}
