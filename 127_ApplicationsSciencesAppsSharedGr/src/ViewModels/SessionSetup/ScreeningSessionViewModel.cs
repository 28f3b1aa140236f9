using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.Infrastructure.Common;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup
{
    /// <summary>
    /// A screening session on screen: its name, description, image file format and storage folder,
    /// edited against the session data it was made from.
    /// </summary>
    public class ScreeningSessionViewModel : NotifyPropertyChangedBase
    {
        private readonly ScreeningSessionDto original;

        public ScreeningSessionViewModel(ScreeningSessionDto screeningSessionDto)
        {
            original = screeningSessionDto;
            Name = screeningSessionDto.Name;
            Description = screeningSessionDto.Description;
            ImageFileFormat = screeningSessionDto.ImageFileFormat;
            StorageFolder = screeningSessionDto.StorageFolder;
            CanEdit = screeningSessionDto.CanEdit;
        }

        public string Name
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ImageFileFormat
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string StorageFolder
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool CanEdit
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public ScreeningSessionStatus SessionStatus
        {
            get => GetProperty<ScreeningSessionStatus>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Whether a field differs from the session data the view model was made from.
        /// </summary>
        public bool HasPendingChanges() =>
            Name != original.Name || Description != original.Description || ImageFileFormat != original.ImageFileFormat || StorageFolder != original.StorageFolder;

        /// <summary>
        /// The session data with the fields as they are now.
        /// </summary>
        public ScreeningSessionDto GetUpdatedScreeningDataModel() => new ScreeningSessionDto
        {
            Name = Name,
            Description = Description,
            ImageFileFormat = ImageFileFormat,
            StorageFolder = StorageFolder,
            IsDefaultFolder = original.IsDefaultFolder,
            CanEdit = CanEdit
        };
    }
}
