using System;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.General.UserInterface.Models
{
    /// <summary>
    /// A preview image that was acquired, with its intermediate images when the camera fractionated it.
    /// </summary>
    public class ImageAcquiredEventArgs : EventArgs
    {
        public MicroscopeImage MicroscopeImage { get; set; }

        public IPreviewMicroscopeImageSet PreviewMicroscopeImageSet { get; set; }
    }
}
