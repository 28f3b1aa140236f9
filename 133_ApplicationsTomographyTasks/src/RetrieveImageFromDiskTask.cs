using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Task that opens a image from disk.
    /// </summary>
    [Description("Retrieve Image from Disk")]
    public class RetrieveImageFromDiskTask : IRetrieveImageFromDiskTask
    {
        private readonly string _imageDescription;

        public RetrieveImageFromDiskTask(string imageDescription)
        {
            _imageDescription = imageDescription;
        }

        /// <summary>
        /// Sequencer representation of an image.
        /// </summary>
        public IImageData ImageToBeRetrieved { get; set; }

        /// <summary>
        /// Absolute path to the image file on disk.
        /// </summary>
        public string ImageDiskPath { get; set; }

        /// <summary>
        /// Retrieves the image from disk and sets it to the sequencer representation of an image.
        /// </summary>
        public void Execute()
        {
            // Only the image at index 0 is loaded, so a file holding several frames yields just
            // its first; the description given to the constructor labels the retrieved data.
            var imageReader = new MicroscopeImageReader(ImageDiskPath);
            // ImageToBeRetrieved and ImageDiskPath must both be set before Execute, or the call
            // fails.
            ImageToBeRetrieved.SetData(imageReader.LoadImage(0), _imageDescription);
        }
    }
}
