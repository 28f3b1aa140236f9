using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Interface for the task that opens a image from disk.
    /// </summary>
    public interface IRetrieveImageFromDiskTask : ITask
    {
        /// <summary>
        /// Sequencer representation of an image.
        /// </summary>
        IImageData ImageToBeRetrieved { get; set; }

        /// <summary>
        /// Absolute path to the image file on disk.
        /// </summary>
        string ImageDiskPath { get; set; }
    }
}
