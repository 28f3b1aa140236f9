namespace Applications.Tomography.BusinessLogic.Persistence
{
    using System;
    using System.IO;

    using Applications.Tomography.BusinessLogic.BatchPositions;

    /// <summary>
    /// Both methods build paths only; they do not check that the image file itself exists.
    /// </summary>
    public interface IBatchDirectoryHelper
    {
        /// <summary>
        /// Gets the search/exposure/track image path using the specified batchImageType.
        /// </summary>
        /// <param name="batchImageType">Type of the batch image.</param>
        /// <param name="batchPositionParameterName"> The prefix of the file name.  The file name could
        /// be Test_P0_L0_MB0_Search.mrc. So the prefix is Test_P0_L0_MB0</param>
        /// <returns> The full path of search/exposure/track image path</returns>
        /// <exception cref="ArgumentException"> Thrown while batchPositionParameterName is null or empty</exception>
        /// <exception cref="DirectoryNotFoundException"> Thrown when the batch directory doesn't exist</exception> 
        string GetBatchImagePath(BatchImageType batchImageType, string batchPositionParameterName);

        /// <summary>
        /// Gets the batch Overview image path for current position.
        /// </summary>
        /// <param name="batchPositionParametersOverviewImageName">The Batch Position Parameters Overview Image Name.</param>
        /// <returns>The batch Overview image path for current position.</returns>
        /// <exception cref="DirectoryNotFoundException">Thrown when the batch directory doesn't exist</exception> 
        string GetOverviewImagePathForCurrentPosition(string batchPositionParametersOverviewImageName);
    }
}
