// Exception of the microscope access layer that no part holds; its callers throw it without arguments.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Thrown where an image grab is aborted before it completes.</summary>
    [Serializable]
    public class ImageGrabAbortedException : SALImagingException
    {
        public ImageGrabAbortedException()
            : base("The image grab was aborted.")
        {
        }
    }
}
