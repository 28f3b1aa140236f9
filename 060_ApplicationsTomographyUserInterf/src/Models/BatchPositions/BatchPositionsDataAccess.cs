/*
 * Keeps the tomography batch positions in an XML list file, and keeps their navigation images on
 * disk, each with an XML metadata file beside it. Adding saves the search image and an optional
 * overview image first, then appends the position to the list. Updating reloads the list, copies
 * edits from the UI data models onto the stored parameters and writes them back. Deleting removes
 * list entries, their image files, and any overview image that no remaining position still names.
 * Most list changes end by raising BatchPositionsChanged with the current positions. Storage
 * failures are mostly reported through the status service and logged instead of being thrown,
 * while null arguments still throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using Rendario.Types;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public class BatchPositionsDataAccess : IBatchPositionsDataAccess
    {
        private readonly IParameterAccessor _parameterAccessor;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IBatchDirectoryHelper _batchDirectoryHelper;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IFileSystemProvider _fileSystemProvider;
        private readonly IMicroscopeImageReaderFactory _microscopeImageReaderFactory;
        private readonly IBatchPositionsStrategyValidator _batchPositionsStrategyValidator;
        /// <summary>
        /// Built once in the constructor and shared by GetMetadata and SaveMetadata. The extra
        /// known types let the serializer handle those types wherever they appear inside a
        /// MicroscopeImage graph. Reading a file that holds a type missing from this list fails.
        /// </summary>
        private readonly DataContractSerializer _metadataSerializer;
        /// <summary>
        /// A single static logger shared by all instances.
        /// </summary>
        private static readonly ILogMessage _log = new LogMessage("Tomography.UserInterfaceWpf", typeof(BatchPositionsDataAccess));

        /// <summary>
        /// Public entry point that creates the default strategy validator from the same parameter
        /// accessor. The internal overload below lets a different validator be supplied.
        /// </summary>
        public BatchPositionsDataAccess(
            [NotNull] IParameterAccessor parameterAccessor,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IBatchDirectoryHelper batchDirectoryHelper,
            [NotNull] IDirectoryHelper directoryHelper,
            [NotNull] IFileSystemProvider fileSystemProvider,
            [NotNull] IMicroscopeImageReaderFactory microscopeImageReaderFactory)
            : this(
                parameterAccessor,
                statusUpdateService,
                batchDirectoryHelper,
                directoryHelper,
                fileSystemProvider,
                microscopeImageReaderFactory,
                new BatchPositionsStrategyValidator(parameterAccessor))
        {
        }

        /// <summary>
        /// Every dependency is required, and a null one fails construction with
        /// ArgumentNullException before any field is used.
        /// </summary>
        internal BatchPositionsDataAccess(
            [NotNull] IParameterAccessor parameterAccessor,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IBatchDirectoryHelper batchDirectoryHelper,
            [NotNull] IDirectoryHelper directoryHelper,
            [NotNull] IFileSystemProvider fileSystemProvider,
            [NotNull] IMicroscopeImageReaderFactory microscopeImageReaderFactory,
            [NotNull] IBatchPositionsStrategyValidator batchPositionsStrategyValidator)
        {
            _parameterAccessor = parameterAccessor ?? throw new ArgumentNullException(nameof(parameterAccessor));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _batchDirectoryHelper = batchDirectoryHelper ?? throw new ArgumentNullException(nameof(batchDirectoryHelper));
            _directoryHelper = directoryHelper ?? throw new ArgumentNullException(nameof(directoryHelper));
            _fileSystemProvider = fileSystemProvider ?? throw new ArgumentNullException(nameof(fileSystemProvider));
            _microscopeImageReaderFactory = microscopeImageReaderFactory ?? throw new ArgumentNullException(nameof(microscopeImageReaderFactory));
            _batchPositionsStrategyValidator = batchPositionsStrategyValidator ?? throw new ArgumentNullException(nameof(batchPositionsStrategyValidator));
            _metadataSerializer = CreateMetadataSerializer();
        }

        /// <summary>
        /// Subscribers receive the full list of positions as it stands after the change, not just
        /// the positions that changed.
        /// </summary>
        public event IBatchPositionsDataAccess.DataAccessChangedEventHandler BatchPositionsChanged;

        /// <summary>
        /// Fetched from the parameter accessor on every access rather than cached, so each use gets
        /// whatever handler the accessor returns at that moment. UpdateBatchPositions and
        /// UpdateStatus copy it into a local so their load and write go through the same handler.
        /// </summary>
        private IBatchPositionsListXmlFileHandler ListFileHandler => _parameterAccessor.GetBatchPositionsListFileHandler();

        /// <summary>
        /// Reads the list file and passes that same list to subscribers before returning it. Every
        /// load, including those inside RetrieveBatchPosition, UpdateBatchPosition and
        /// DeleteBatchPositions, therefore also raises BatchPositionsChanged.
        /// </summary>
        public IEnumerable<IBatchPositionParameters> LoadBatchPositions()
        {
            var batchPositions = ListFileHandler.LoadXmlFileParameter().BatchPositions;

            RaisePositionsChanged(batchPositions);
            return batchPositions;
        }

        /// <summary>
        /// Reloads the whole list file on each call and returns null when no position has that
        /// name.
        /// </summary>
        public IBatchPositionParameters RetrieveBatchPosition(string positionName)
        {
            var batchPositions = LoadBatchPositions();
            return RetrieveBatchPosition(batchPositions, positionName);
        }

        private static IBatchPositionParameters RetrieveBatchPosition(
            IEnumerable<IBatchPositionParameters> batchPositions,
            string positionName)
        {
            // Uses a case-sensitive ordinal string match, and the first match wins if names
            // repeat. A stored position whose Name is null makes this throw
            // NullReferenceException.
            var existingBatchPosition =
                batchPositions.FirstOrDefault(x => x.Name.Equals(positionName));

            return existingBatchPosition;
        }

        /// <summary>
        /// Works in a fixed order: remove the entries from the list file, reload what remains,
        /// delete each removed position's image files, then notify. Files are only touched after
        /// the list update succeeds.
        /// </summary>
        public void DeleteBatchPositions(IEnumerable<IBatchPositionDataModel> batchPositions)
        {
            if (batchPositions == null)
            {
                throw new ArgumentNullException(nameof(batchPositions));
            }

            // Materialized once because the input is enumerated twice, once to build the removal
            // request and once to delete files.
            var batchPositionsToRemove = batchPositions as ICollection<IBatchPositionDataModel>
                ?? batchPositions.ToList();

            try
            {
                // Only the Name is filled in on the objects passed for removal.
                ListFileHandler.RemoveXmlFileParameter(batchPositionsToRemove.Select(x => new BatchPositionParameters { Name = x.Name }));
            }
            catch (Exception exception)
            {
                // If the list cannot be changed, no files are deleted and no event is raised.
                NotifyUserAndUpdateLogFileForError("Deleting batch positions resulted in error:", exception);
                return;
            }

            // Loaded after the removal so the overview check below only sees positions that
            // survive. This load also raises BatchPositionsChanged, before the notification at the
            // end of the method.
            var remainingBatchPositions = LoadBatchPositions().ToList();
            foreach (var batchPosition in batchPositionsToRemove)
            {
                DeleteBatchImageFilesFromDisk(batchPosition);
                // Runs once per removed position against the same remaining list. An overview
                // image still named by any surviving position is kept.
                DeleteOverviewImageIfNotInUse(remainingBatchPositions, batchPosition);
            }

            var batchPositionParameters = new List<BatchPositionParameters>();

            foreach (var batchPosition in remainingBatchPositions)
            {
                // The `as` cast adds null for any entry that is not a BatchPositionParameters.
                batchPositionParameters.Add(batchPosition as BatchPositionParameters);
            }

            RaisePositionsChanged(batchPositionParameters);
        }

        /// <summary>
        /// Reloads the list, finds the stored position by name, overwrites its editable fields and
        /// writes it back. A missing name (null, rejected in UpdateBatchPositionParameters) or a
        /// stored entry of another concrete type (InvalidCastException) ends in the catch and is
        /// reported rather than thrown.
        /// </summary>
        public void UpdateBatchPosition(IBatchPositionDataModel batchPositionDataModel)
        {
            if (batchPositionDataModel == null)
            {
                throw new ArgumentNullException(nameof(batchPositionDataModel));
            }

            try
            {
                var batchPositionParameters = (BatchPositionParameters)RetrieveBatchPosition(batchPositionDataModel.Name);
                UpdateBatchPositionParameters(batchPositionParameters, batchPositionDataModel);

                ListFileHandler.UpdateXmlFileParameter(batchPositionParameters);
                RaisePositionsChanged();
            }
            catch (Exception exception)
            {
                NotifyUserAndUpdateLogFileForError("Updating batch position resulted in error:", exception);
            }
        }

        /// <summary>
        /// Loads the list once through the handler directly, so no event fires until the write
        /// succeeds.
        /// </summary>
        public void UpdateBatchPositions(IEnumerable<IBatchPositionDataModel> batchPositionDataModels)
        {
            if (batchPositionDataModels == null)
            {
                throw new ArgumentNullException(nameof(batchPositionDataModels));
            }

            try
            {
                var listFileHandler = ListFileHandler;
                var existingPositions = listFileHandler.LoadXmlFileParameter().BatchPositions;
                // Select is lazy, so the lookups and edits run while UpdateXmlFileParameter
                // enumerates the sequence. A missing name therefore throws inside that call and is
                // still caught below.
                var updatedBatchPositionParameters = batchPositionDataModels.Select(
                    position =>
                    {
                        var batchPositionParameters = (BatchPositionParameters)RetrieveBatchPosition(existingPositions, position.Name);
                        UpdateBatchPositionParameters(batchPositionParameters, position);
                        return batchPositionParameters;
                    });

                listFileHandler.UpdateXmlFileParameter(updatedBatchPositionParameters);
                RaisePositionsChanged();
            }
            catch (Exception exception)
            {
                NotifyUserAndUpdateLogFileForError("Updating batch positions resulted in error:", exception);
            }
        }

        /// <summary>
        /// Writes the status of each given position into the list file. After a successful write,
        /// it deletes the tracking and exposure image files of every position now marked Valid, but
        /// keeps their search images.
        /// </summary>
        public void UpdateStatus(IEnumerable<IBatchPositionDataModel> batchPositionDataModels)
        {
            if (batchPositionDataModels == null)
            {
                throw new ArgumentNullException(nameof(batchPositionDataModels));
            }

            // Materialized because the positions are enumerated twice: by the lazy Select during
            // the write, and by the file cleanup loop after it.
            var positionsToUpdateStatus = batchPositionDataModels as IReadOnlyCollection<IBatchPositionDataModel>
                ?? batchPositionDataModels.ToArray();

            try
            {
                var listFileHandler = ListFileHandler;
                var existingPositions = listFileHandler.LoadXmlFileParameter().BatchPositions;
                var updatedBatchPositionParameters = positionsToUpdateStatus.Select(
                    position =>
                    {
                        var batchPositionParameters = (BatchPositionParameters)RetrieveBatchPosition(existingPositions, position.Name);
                        batchPositionParameters.BatchPositionStatus = position.Status;
                        return batchPositionParameters;
                    });

                listFileHandler.UpdateXmlFileParameter(updatedBatchPositionParameters);
                RaisePositionsChanged();
            }
            catch (Exception exception)
            {
                NotifyUserAndUpdateLogFileForError("Updating batch positions resulted in error:", exception);
                // Returning here means no image files are deleted when the status write fails.
                return;
            }

            foreach (var batchPosition in positionsToUpdateStatus)
            {
                if (batchPosition.Status == BatchPositionStatus.Valid)
                {
                    // Passing false keeps the search image and its metadata file. Only the
                    // tracking and exposure images are removed.
                    DeleteBatchImageFilesFromDisk(batchPosition, false);
                }
            }
        }

        /// <summary>
        /// A null parameter object means the name lookup found nothing, and that is turned into an
        /// ArgumentException. Only defocus, comment, the four template areas and the additional
        /// exposure areas are overwritten. Name, stage position, status and image names stay as
        /// stored.
        /// </summary>
        private static void UpdateBatchPositionParameters(
            [CanBeNull]BatchPositionParameters bpp,
            [NotNull]IBatchPositionDataModel dataModel)
        {
            if (bpp == null)
            {
                throw new ArgumentException("Failed to load existing position data.");
            }

            bpp.Defocus = dataModel.PrimaryDefocus;
            bpp.Comment = dataModel.PrimaryComment;
            bpp.ExposureTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Exposure, dataModel.TemplateAreas);
            bpp.TrackingTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Tracking, dataModel.TemplateAreas);
            bpp.FocusTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Focus, dataModel.TemplateAreas);
            bpp.ConditionTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Condition, dataModel.TemplateAreas);
            bpp.AdditionalExposureTemplateAreas = CreateAdditionalExposureTemplateAreas(dataModel);
        }

        /// <summary>
        /// Unlike the other update methods, this has no try/catch, so handler exceptions reach the
        /// caller. It writes the given parameters as they are, with no lookup or conversion.
        /// </summary>
        public void UpdateMultipleBatchPositions(IEnumerable<IBatchPositionParameters> batchPositions)
        {
            ListFileHandler.UpdateXmlFileParameter(batchPositions);
            RaisePositionsChanged();
        }

        /// <summary>
        /// Builds parameters from the data model and runs the strategy validator without saving
        /// anything. A failed check is reported to the user and returned. An exception becomes a
        /// failed result carrying the exception message.
        /// </summary>
        public Result<IBatchPositionParameters> ValidateBatchPosition(
            IBatchPositionDataModel dataModel,
            bool lowDose,
            MicroscopeImage searchImage,
            ILamellaParameters lamellaParameters)
        {
            try
            {
                var result = RunChecksOnNewBatchPosition(dataModel, lowDose, searchImage, lamellaParameters);

                if (!result.Succeeded)
                {
                    NotifyUserAndUpdateLogFileForError("Batch position cannot be added:", result.Message);
                }

                return result;
            }
            catch (Exception exception)
            {
                NotifyUserAndUpdateLogFileForError("Batch position validation resulted in error:", exception);
                return (Result<IBatchPositionParameters>)JalsaFen.Core.Utilities.Tasks.Result.Failed(exception.Message);
            }
        }

        /// <summary>
        /// Saves the images before adding the list entry, so a failed save leaves the list
        /// unchanged and returns false. If the overview save fails after the search image was
        /// written, the search image file stays on disk. A retryCount above zero makes an already
        /// existing image file count as saved instead of as an error.
        /// </summary>
        public bool AddBatchPosition(
            IBatchPositionParameters batchPositionParameters,
            MicroscopeImage searchImage,
            MicroscopeImage overviewImage,
            int retryCount)
        {
            try
            {
                // The search image is required: a null image throws InvalidOperationException
                // inside SaveImageToDisk, which the catch turns into false.
                SaveImageToDisk(batchPositionParameters, searchImage, NavigationImageType.Search, retryCount);

                if (overviewImage != null)
                {
                    // The overview image is optional and is skipped when null.
                    SaveImageToDisk(batchPositionParameters, overviewImage, NavigationImageType.Overview, retryCount);
                }

                AddBatchPositionToXmlFile(batchPositionParameters);
                RaisePositionsChanged();
            }
            catch (Exception exception)
            {
                NotifyUserAndUpdateLogFileForError("Adding batch position resulted in error:", exception);

                return false;
            }

            return true;
        }

        public MicroscopeImage RetrieveBatchImageFromDisk(IBatchPositionDataModel batchPosition, NavigationImageType imageType)
        {
            // The path is passed as a delegate so that failures while building it are caught and
            // reported inside RetrieveImageFromDisk.
            return RetrieveImageFromDisk(() => _batchDirectoryHelper.GetImagePath(imageType, batchPosition), imageType);
        }

        private MicroscopeImage RetrieveImageFromDisk(Func<string> filePathRetrievalFunc, NavigationImageType imageType)
        {
            // Stays null when the image file does not exist, so a missing file returns null
            // without an error report.
            MicroscopeImage microscopeImage = null;
            try
            {
                var filePath = filePathRetrievalFunc?.Invoke();
                if (_directoryHelper.FileExists(filePath))
                {
                    var microscopeReader = _microscopeImageReaderFactory.Create(filePath);
                    microscopeImage = microscopeReader.LoadImage(0);
                }

                // Metadata is merged only when the image itself was loaded. A metadata file
                // without its image is ignored.
                var metaDataFilePath = GetMetadataFilePath(filePath);
                if ((microscopeImage != null) && _directoryHelper.FileExists(metaDataFilePath))
                {
                    var metaData = GetMetadata(metaDataFilePath);
                    if (metaData?.CustomData != null)
                    {
                        foreach (var kv in metaData.CustomData)
                        {
                            // Keys already on the loaded image win, and metadata only fills in
                            // missing keys. If the image's CustomData is null, the comparison
                            // yields null rather than false, so nothing is merged.
                            if (microscopeImage.CustomData?.ContainsKey(kv.Key) == false)
                            {
                                microscopeImage.SetCustomData(kv.Key, kv.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading or merging discards a partly built image, so callers get
                // either a complete image or null.
                microscopeImage = null;
                _log.Developer1.Error(nameof(RetrieveImageFromDisk), ex.ToString());
                var logMessage = $"{imageType} image could not be retrieved from disk.";
                _statusUpdateService.ReportError(logMessage);
            }

            return microscopeImage;
        }

        /// <summary>
        /// Replaces the image file's extension with ".xml" to locate its metadata file. For
        /// example, "Pos1_Search.tif" with extension ".tif" gives "Pos1_Search.xml", and
        /// "Pos1_Search" with no extension gives "Pos1_Search.xml". This assumes GetExtension
        /// returns the extension with its dot.
        /// </summary>
        private string GetMetadataFilePath(string filePath)
        {
            var extension = _directoryHelper.GetExtension(filePath);
            string metaDataFilePath;
            if (extension.Length > 0)
            {
                metaDataFilePath = filePath.Substring(0, filePath.Length - extension.Length);
            }
            else
            {
                metaDataFilePath = filePath;
            }

            metaDataFilePath += ".xml";
            return metaDataFilePath;
        }

        /// <summary>
        /// Returns null when the file deserializes to something other than a MicroscopeImage.
        /// </summary>
        private MicroscopeImage GetMetadata(string filePath)
        {
            using (var stream = _fileSystemProvider.CreateFileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return _metadataSerializer.ReadObject(stream) as MicroscopeImage;
            }
        }

        private void SaveMetadata(string filePath, MicroscopeImage image)
        {
            // FileMode.Create overwrites any existing metadata file at this path.
            using (var stream = _fileSystemProvider.CreateFileStream(filePath, FileMode.Create))
            {
                _metadataSerializer.WriteObject(stream, image);
            }
        }

        /// <summary>
        /// Deletes the removed position's overview image only when no remaining position names it.
        /// Overview names are compared case-insensitively.
        /// </summary>
        private void DeleteOverviewImageIfNotInUse(
            IEnumerable<IBatchPositionParameters> currentPositions,
            IBatchPositionDataModel deletedPosition)
        {
            var deletedPositionsOverviewImage = deletedPosition.OverviewImageName;

            // An empty name, or one exactly equal to the Overview enum member name (compared
            // case-sensitively), is never deleted here.
            if (string.IsNullOrEmpty(deletedPositionsOverviewImage)
                || deletedPositionsOverviewImage == NavigationImageType.Overview.ToString())
            {
                return;
            }

            var overviewImageStillInUse = currentPositions.Any(
                x => x.OverviewImageName != null
                     && x.OverviewImageName.Equals(
                         deletedPositionsOverviewImage,
                         StringComparison.InvariantCultureIgnoreCase));

            if (!overviewImageStillInUse)
            {
                DeleteOverviewImageFileFromDisk(deletedPosition);
            }
        }

        /// <summary>
        /// Resolves the target path from the position and image type. It refuses to overwrite an
        /// existing file on a first attempt (retryCount 0), and on a retry it leaves the existing
        /// file as it is.
        /// </summary>
        private void SaveImageToDisk(
            IBatchPositionParameters batchPosition,
            MicroscopeImage image,
            NavigationImageType imageType,
            int retryCount)
        {
            if (image == null)
            {
                throw new InvalidOperationException("Acquired image is empty!");
            }

            var imagePath = _batchDirectoryHelper.GetImagePath(imageType, batchPosition);

            if (_directoryHelper.FileExists(imagePath))
            {
                if (retryCount > 0)
                {
                    // Returns before saving, so neither the image nor its metadata file is
                    // rewritten.
                    return;
                }

                throw new InvalidOperationException(
                    $"{imageType} image with full file path '{imagePath}' already exists.");
            }

            SaveImageToDisk(imagePath, image);
        }

        /// <summary>
        /// Writes the image first and its metadata file second, so a failed image write leaves no
        /// metadata file behind.
        /// </summary>
        private void SaveImageToDisk(string fileName, MicroscopeImage image)
        {
            _log.Developer2.Information(fileName + " start saving");
            var writer = new MicroscopeImageWriter();
            writer.Save(fileName, image, false);
            _log.Developer2.Information(fileName + " saved");

            var metaDataFilePath = GetMetadataFilePath(fileName);
            SaveMetadata(metaDataFilePath, image);
        }

        /// <summary>
        /// Removes a position's search, tracking and per-exposure-area images, each with its
        /// metadata file. The overview image is left to DeleteOverviewImageIfNotInUse because other
        /// positions may share it. Files that are already gone are skipped by DeleteFileIfExists.
        /// </summary>
        private void DeleteBatchImageFilesFromDisk(IBatchPositionDataModel batchPosition, bool removeSearchImage = true)
        {
            // A local iterator, so each path is built only when the loop below reaches it.
            IEnumerable<string> imageFilePaths()
            {
                if (removeSearchImage)
                {
                    yield return _batchDirectoryHelper.GetImagePath(NavigationImageType.Search, batchPosition);
                }

                yield return _batchDirectoryHelper.GetImagePath(NavigationImageType.Tracking, batchPosition);

                // One exposure image per exposure template area. For example, three areas give
                // three exposure paths.
                foreach (var templateArea in batchPosition.GetExposureTemplateAreas())
                {
                    yield return _batchDirectoryHelper.GetImagePath(NavigationImageType.Exposure, batchPosition, templateArea);
                }
            }

            foreach (var imagePath in imageFilePaths())
            {
                _directoryHelper.DeleteFileIfExists(imagePath);

                var metaDataFilePath = GetMetadataFilePath(imagePath);
                _directoryHelper.DeleteFileIfExists(metaDataFilePath);
            }
        }

        private void DeleteOverviewImageFileFromDisk(IBatchPositionDataModel deletedPosition)
        {
            var overviewImagePath = _batchDirectoryHelper.GetImagePath(NavigationImageType.Overview, deletedPosition);
            _directoryHelper.DeleteFileIfExists(overviewImagePath);

            var metaDataFilePath = GetMetadataFilePath(overviewImagePath);
            _directoryHelper.DeleteFileIfExists(metaDataFilePath);
        }

        private void AddBatchPositionToXmlFile(IBatchPositionParameters batchPositionParameters)
        {
            ListFileHandler.AddXmlFileParameter(batchPositionParameters);
        }

        /// <summary>
        /// The converted parameters are returned even when validation fails, together with the
        /// validator's message. Exceptions from the conversion reach the catch in
        /// ValidateBatchPosition.
        /// </summary>
        private Result<IBatchPositionParameters> RunChecksOnNewBatchPosition(IBatchPositionDataModel dataModel, bool lowDose, MicroscopeImage searchImage, ILamellaParameters lamellaParameters)
        {
            var batchPositionParameters = ConvertBatchPositionToBatchPositionParameters(dataModel, lowDose, searchImage, lamellaParameters);

            bool isValid = _batchPositionsStrategyValidator.IsValid(batchPositionParameters, out string message);

            return new Result<IBatchPositionParameters>(isValid, batchPositionParameters, message);
        }

        /// <summary>
        /// The four move methods only reorder the list file and do not raise BatchPositionsChanged.
        /// </summary>
        public void MovePositionUp(string positionToMoveName)
        {
            ListFileHandler.MovePositionUp(positionToMoveName);
        }

        public void MovePositionTop(string positionToMoveName)
        {
            ListFileHandler.MovePositionTop(positionToMoveName);
        }

        public void MovePositionDown(string positionToMoveName)
        {
            ListFileHandler.MovePositionDown(positionToMoveName);
        }

        public void MovePositionBottom(string positionToMoveName)
        {
            ListFileHandler.MovePositionBottom(positionToMoveName);
        }

        /// <summary>
        /// Checks the overview image path that the batch directory helper gives for the current
        /// position, not for a stored one.
        /// </summary>
        public bool IsOverviewImageStored(string overviewImageName)
        {
            return _directoryHelper.FileExists(_batchDirectoryHelper.GetOverviewImagePathForCurrentPosition(overviewImageName));
        }

        /// <summary>
        /// Every new position starts as Valid, with the microscope's operating mode read at the
        /// moment of conversion. The search image is dereferenced, so a null one throws.
        /// </summary>
        private static BatchPositionParameters ConvertBatchPositionToBatchPositionParameters(
            IBatchPositionDataModel dataModel,
            bool lowDose,
            MicroscopeImage searchImage,
            ILamellaParameters lamellaParameters)
        {
            var batchPositionParameters = new BatchPositionParameters
            {
                Name = dataModel.Name,
                Comment = dataModel.PrimaryComment,
                Defocus = dataModel.PrimaryDefocus,
                BatchPositionStatus = BatchPositionStatus.Valid,
                StagePositionX = dataModel.StagePosition.X,
                StagePositionY = dataModel.StagePosition.Y,
                StagePositionZ = dataModel.StagePosition.Z,
                StagePositionA = dataModel.StartAngle,
                LowDoseEnabled = lowDose,
                TiltAxisAngleInDegrees = dataModel.TiltAxisAngleInDegrees,
                UsePhasePlate = dataModel.UsePhasePlate,
                OperatingMode = MicroscopeServiceHelpers.GetOperatingMode(),
                ExposureTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Exposure, dataModel.TemplateAreas),
                TrackingTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Tracking, dataModel.TemplateAreas),
                FocusTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Focus, dataModel.TemplateAreas),
                ConditionTemplateAreaParameters = CreateTemplateAreaParameters(TemplateAreaTypeCommon.Condition, dataModel.TemplateAreas),
                OverviewImageName = dataModel.OverviewImageName,
                TemplateImageDataArea = searchImage.GetTemplateImageDataArea(),
                BackwardAlignmentTransformation = (AlignmentTransformation)dataModel.BackwardStageAlignmentTransformation,
                AdditionalExposureTemplateAreas = CreateAdditionalExposureTemplateAreas(dataModel),
            };

            // A position gets tile-set data only when the data model has a non-empty tile set
            // name. Otherwise the field is left null.
            batchPositionParameters.PositionOnTileSet = string.IsNullOrEmpty(dataModel.TileSetName) ? null
                : new PositionOnTileSetParameters
                {
                    TileSetName = dataModel.TileSetName,
                    StagePositionX = dataModel.TileSetStagePosition.X,
                    StagePositionY = dataModel.TileSetStagePosition.Y,
                    StagePositionZ = dataModel.TileSetStagePosition.Z,
                };
            // Stored as a new LamellaParameters built from the supplied instance.
            batchPositionParameters.LamellaParameters = new LamellaParameters(lamellaParameters);
            return batchPositionParameters;
        }

        /// <summary>
        /// Always returns an object with its area type set. When no area of that type exists, both
        /// positions are null. For example, a model with only Exposure and Focus areas gives
        /// Tracking and Condition entries with null positions.
        /// </summary>
        private static TemplateAreaParameters CreateTemplateAreaParameters(TemplateAreaTypeCommon type, IEnumerable<IPositionTemplateAreaModel> templateAreas)
        {
            var area = templateAreas.FirstOrDefault(x => x.AreaType == type);

            return new TemplateAreaParameters
            {
                TemplateAreaType = type,
                PositionX = area?.ReferenceVector.X,
                PositionY = area?.ReferenceVector.Y,
            };
        }

        /// <summary>
        /// Skips the first area returned by GetExposureTemplateAreas. For example, three exposure
        /// areas give two additional entries, each carrying its own name, comment and defocus.
        /// </summary>
        private static List<ExposureTemplateAreaParameters> CreateAdditionalExposureTemplateAreas(IBatchPositionDataModel batchPositionDataModel)
        {
            return batchPositionDataModel.GetExposureTemplateAreas()
                                         .Skip(1)
                                         .Select(x => new ExposureTemplateAreaParameters
                                         {
                                             PositionX = x.ReferenceVector.X,
                                             PositionY = x.ReferenceVector.Y,
                                             Name = x.Name,
                                             Comment = x.Comment,
                                             Defocus = x.Defocus,
                                         })
                                         .ToList();
        }

        /// <summary>
        /// Shows the user the prefix and the exception message, while the log also gets the full
        /// exception text.
        /// </summary>
        private void NotifyUserAndUpdateLogFileForError(string message, [NotNull] Exception ex)
        {
            _statusUpdateService.ReportError(message + " " + ex.Message);
            _log.Developer1.Error(nameof(NotifyUserAndUpdateLogFileForError), "{0}{1}{2}", message, Environment.NewLine, ex.ToString());
        }

        /// <summary>
        /// Same as above for validation failures that have a message but no exception.
        /// </summary>
        private void NotifyUserAndUpdateLogFileForError(string message, string errorMessage)
        {
            _statusUpdateService.ReportError(message + " " + errorMessage);
            _log.Developer1.Error(nameof(NotifyUserAndUpdateLogFileForError), "{0}{1}{2}", message, Environment.NewLine, errorMessage);
        }

        /// <summary>
        /// With no list supplied, the positions are re-read from the list file, so every call
        /// without an argument costs one file load.
        /// </summary>
        private void RaisePositionsChanged(IEnumerable<IBatchPositionParameters> positions = null)
        {
            if (positions == null)
            {
                positions = ListFileHandler.LoadXmlFileParameter().BatchPositions;
            }

            BatchPositionsChanged?.Invoke(positions);
        }

        /// <summary>
        /// The types listed here are the ones allowed to appear in MicroscopeImage metadata. Image
        /// data whose types are not listed cannot be written or read back.
        /// </summary>
        private static DataContractSerializer CreateMetadataSerializer()
        {
            return new DataContractSerializer(typeof(MicroscopeImage), new[] {typeof(Shape2D), typeof(System.Drawing.Size), typeof(System.Windows.Media.Matrix), typeof(System.Drawing.Rectangle), typeof(AlignmentTransformation)});
        }
    }
}
