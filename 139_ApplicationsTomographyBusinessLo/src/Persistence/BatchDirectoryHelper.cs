/*
 * Builds full paths to .mrc image files in the session's batch directory. Both public methods
 * first resolve that directory by combining the session data directory with the batch directory
 * name. They then check that the directory exists, reporting a status message and throwing if it
 * does not. Finally they append the file name (with a type suffix for search, exposure and
 * tracking images) and the extension.
 */
namespace Applications.Tomography.BusinessLogic.Persistence
{
    using System;
    using System.IO;

    using Rendario.Applications.Common.Services;

    using Applications.Tomography.BusinessLogic.BatchPositions;

    using Applications.Tomography.Datamodel;

    using Applications.SciencesAppsShared.Types.Helpers;

    public sealed class BatchDirectoryHelper : IBatchDirectoryHelper
    {
        #region Members

        /// <summary>
        /// Appended as the last part of every file name this class returns.
        /// </summary>
        private const string MrcFileExtension = ".mrc";

        private readonly IParameterAccessor _parameterAccessor;

        private readonly IStatusUpdateService _statusUpdateService;

        private readonly IDirectoryHelper _directoryHelper;

        #endregion

        #region Constructors

        public BatchDirectoryHelper(
            IParameterAccessor parameterAccessor, 
            IStatusUpdateService statusUpdateService,
            IDirectoryHelper directoryHelper)
        {
            _parameterAccessor = parameterAccessor ?? throw new ArgumentNullException(nameof(parameterAccessor));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _directoryHelper = directoryHelper ?? throw new ArgumentNullException(nameof(directoryHelper));
        }

        #endregion

        #region Public methods

        public string GetBatchImagePath(BatchImageType batchImageType, string batchPositionParameterName)
        {
            // The name is checked before any directory lookup, so an invalid name fails with
            // ArgumentException without touching the file system.
            if (string.IsNullOrEmpty(batchPositionParameterName))
            {
                throw new ArgumentException(
                    "Batch position name could not null or empty",
                    nameof(batchPositionParameterName));
            }

            var parentDirectory = 
                GetBatchDirectory();

            // Example: "Test_P0_L0_MB0" with BatchImageType.Exposure becomes
            // "Test_P0_L0_MB0_Exposure.mrc" inside the batch directory.
            var imageSuffix =
                GetImageSuffix(batchImageType);

            // gets {Session}_P#_L#_MB#_Search.mrc
            var imageName =
                batchPositionParameterName
                + imageSuffix
                + MrcFileExtension;

            return
                _directoryHelper.CombinePath(parentDirectory, imageName);
        }

        public string GetOverviewImagePathForCurrentPosition(string batchPositionParametersOverviewImageName)
        {
            var parentDirectory =
                GetBatchDirectory();

            // Overview names get no type suffix, only the extension.
            var imageName =
                batchPositionParametersOverviewImageName
                + MrcFileExtension;

            return
                _directoryHelper.CombinePath(parentDirectory, imageName);
        }

        #endregion

        #region Private methods

        private static string GetImageSuffix(BatchImageType batchImageType)
        {
            string imageSuffix;

            switch (batchImageType)
            {
                case BatchImageType.Search:
                    imageSuffix = "_Search";
                    break;

                case BatchImageType.Exposure:
                    imageSuffix = "_Exposure";
                    break;

                case BatchImageType.Tracking:
                    imageSuffix = "_Tracking";
                    break;

                // Values outside the three handled members throw, so a new BatchImageType member
                // needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(batchImageType), batchImageType, null);
            }

            return imageSuffix;
        }

        private string GetBatchDirectory()
        {
            var batchDirectory = GetBatchDirectoryPath();

            // The directory is checked on every call rather than cached, so a directory removed
            // mid-session is caught on the next lookup.
            if (!_directoryHelper.DirectoryExists(batchDirectory))
            {
                var message = batchDirectory + " does not exist.";
                // The status is reported before the throw, so the missing path is shown even if
                // the caller swallows the exception.
                _statusUpdateService.ReportStatus(message);

                throw new DirectoryNotFoundException(message);
            }

            return batchDirectory;
        }

        private string GetBatchDirectoryPath()
        {
            // The directory name comes from BatchPositionFileHandlerFactory, so paths built here
            // point into the same directory name that the factory uses.
            return
            _directoryHelper.CombinePath(
                _parameterAccessor.GetSessionDataDirectory(),
                BatchPositionFileHandlerFactory.BatchDirectoryName);
        }

        #endregion
    }
}
