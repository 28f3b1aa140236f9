using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.General.UserInterface.Constants;

namespace Applications.SciencesAppsShared.General.UserInterface.Models
{
    /// <summary>
    /// Acquires a preview image with the current preset and tells its course and its image.
    /// </summary>
    public interface IPreviewImageAcquisitionService
    {
        event EventHandler<ImageAcquiredEventArgs> ImageAcquired;

        event EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;

        Task AcquireImageAsync();
    }
}
