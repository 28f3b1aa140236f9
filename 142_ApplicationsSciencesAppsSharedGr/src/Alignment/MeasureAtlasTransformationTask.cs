/*
 * Aligns a stored atlas to where the sample is now and keeps the result in AtlasTransformation and
 * IsReliable. The objective aperture is retracted, a tile is chosen and the stage is driven to it.
 * An image taken with the atlas settings is then compared with the tile's stored image. If the
 * atlas holds a high LM alignment image, the stage is moved to that image's position mapped
 * through the first result, and a second image is taken with its settings. The second measurement
 * then corrects the first translation. One CalculateImageTransformationTask instance serves both
 * measurements, and its inputs are overwritten before each run. Both steps read and write the two
 * result properties in that order.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging.IO;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    /// <summary>
    /// Each hardware or sub-task step runs through ExecuteSubTask, so it is handled by the
    /// composite task's execution control.
    /// </summary>
    public class MeasureAtlasTransformationTask : ControllableCompositeTask, IMeasureAtlasTransformationTask
    {
        private static readonly ILogMessage _log = new LogMessage("SciencesAppsShared.Tasks", typeof(MeasureAtlasTransformationTask));
        /// <summary>
        /// The two strings are passed as the acquisition description, one for each kind of image
        /// taken.
        /// </summary>
        private const string AtlasString = "Atlas";
        private const string OverviewString = "Overview";

        /// <summary>
        /// Must be set before execution. It supplies the tile pool, optics and acquisition
        /// settings, the STEM flag, the output folder and the optional high LM image.
        /// </summary>
        public IAtlas Atlas { get; set; }

        /// <summary>
        /// Resulting transformation
        /// </summary>
        public IAlignmentTransformation AtlasTransformation { get; private set; }

        /// <summary>
        /// Indicates if transformation result is reliable
        /// </summary>
        public bool IsReliable { get; private set; }

        private IAtlasTileSelectionTask AtlasTileSelectionTask { get; }
        private ITaskExecutionService TaskExecutionServiceProxy { get; }
        private IStatusUpdateService StatusUpdateService { get; }
        /// <summary>
        /// Shared by both measurement steps. The second step depends on its properties being
        /// reassigned rather than left over from the first.
        /// </summary>
        private ICalculateImageTransformationTask CalculateImageTransformationTask { get; }
        private IObjectiveApertureOperator ObjectiveApertureOperator { get; }
        private IAcquireImageTaskFactory AcquireImageTaskFactory { get; }
        private IAlignmentTransformationApplier AlignmentTransformationApplier { get; }
        private IMicroscopeSettingsCopyService MicroscopeSettingsCopyService { get; }

        public MeasureAtlasTransformationTask(IAtlasTileSelectionTask atlasTileSelectionTask,
                                              ITaskExecutionService taskExecutionServiceProxy,
                                              IStatusUpdateService statusUpdateService,
                                              ICalculateImageTransformationTask calculateImageTransformationTask,
                                              IObjectiveApertureOperator objectiveApertureOperator,
                                              IAcquireImageTaskFactory acquireImageTaskFactory,
                                              IAlignmentTransformationApplier alignmentTransformationApplier,
                                              IMicroscopeSettingsCopyService microscopeSettingsCopyService)
        {
            AtlasTileSelectionTask = atlasTileSelectionTask ?? throw new ArgumentNullException(nameof(atlasTileSelectionTask));
            TaskExecutionServiceProxy = taskExecutionServiceProxy ?? throw new ArgumentNullException(nameof(taskExecutionServiceProxy));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            CalculateImageTransformationTask = calculateImageTransformationTask ?? throw new ArgumentNullException(nameof(calculateImageTransformationTask));
            ObjectiveApertureOperator = objectiveApertureOperator ?? throw new ArgumentNullException(nameof(objectiveApertureOperator));
            AcquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            AlignmentTransformationApplier = alignmentTransformationApplier ?? throw new ArgumentNullException(nameof(alignmentTransformationApplier));
            MicroscopeSettingsCopyService = microscopeSettingsCopyService ?? throw new ArgumentNullException(nameof(microscopeSettingsCopyService));
        }

        protected override void OnExecute()
        {
            // Acquisitions in the steps below need the aperture retracted first. The aperture is
            // reinserted once the steps below finish, also when one of them throws.
            ExecuteSubTask(() =>
            {
                // Make sure acquisition doesn't fail because aperture prevents electrons from being detected
                ObjectiveApertureOperator.RetractObjectiveAperture();
            });

            try
            {
                // An exception thrown here (no tile, no image) skips the refinement and propagates
                // after the aperture is reinserted. A failed calculation instead leaves
                // AtlasTransformation null, and the refinement then returns at once.
                MeasureAlignmentsOnTile();

                // Improve measurments with higher resolution image
                AdjustAlignmentBaseOnHighLmImage();
            }
            finally
            {
                ExecuteSubTask(() =>
                {
                    // Insert aperture again
                    ObjectiveApertureOperator.InsertObjectiveAperture();
                });
            }
        }

        /// <summary>
        /// Produces the first, coarse transformation by comparing a fresh image with the selected
        /// tile's image. Both are taken at the tile's stage position with the atlas settings.
        /// </summary>
        private void MeasureAlignmentsOnTile()
        {
            var tile = SelectTileForAlignment();
            MoveStage(tile.StagePosition);

            // Get alignment measurement image
            using (var image = AcquireImage(Atlas.OpticsSettings, Atlas.AcquisitionSettings, AtlasString))
            {
                // A missing image fails the whole task, unlike a failed calculation below.
                if (image?.RawImage == null)
                    throw new TaskFailedException("Could not align Atlas: no image acquired");

                // note: just for development
                StoreAlignmentImage(image, $"Tile_{tile.Id}_alignment");

                StatusUpdateService.ReportStatus("Measuring sample displacement..");

                // Calculate transformation
                try
                {
                    using (var tileImage = tile.GetImage())
                    {
                        CalculateImageTransformationTask.ReferenceImage = tileImage;
                        CalculateImageTransformationTask.TransformedImage = image;
                        CalculateImageTransformationTask.Optics = Atlas.OpticsSettings;
                        CalculateImageTransformationTask.Acquisition = Atlas.AcquisitionSettings;
                        ExecuteSubTask(CalculateImageTransformationTask);
                        AtlasTransformation = CalculateImageTransformationTask.AtlasTransformation;
                        IsReliable = CalculateImageTransformationTask.IsReliable;
                    }
                }
                catch
                {
                    // Any failure of the calculation, including its "Invalid input" check, is
                    // swallowed. The result becomes null and unreliable instead of failing the
                    // task.
                    AtlasTransformation = null;
                    IsReliable = false;
                }
            }
        }

        /// <summary>
        /// Refines the translation with a second measurement. The rotation of the first measurement
        /// is kept.
        /// </summary>
        private void AdjustAlignmentBaseOnHighLmImage()
        {
            // Try to load high LM alignment image
            using (var alignmantImage = Atlas.GetHighLmAlignmentImage())
            {
                // Nothing to refine without a stored image or without a first result, because the
                // stage target below is derived from that result.
                if (alignmantImage?.RawImage == null || AtlasTransformation == null)
                {
                    // If no high LM alignment image is available the measurment above was
                    // enough, we can stop here.
                    return;
                }

                // Move stage by the difference
                var stagePosition = AlignmentTransformationApplier.ApplyForwardTransform(alignmantImage.MicroscopeData.Stage.Position, AtlasTransformation);
                // The stored image's stage position is mapped through the first transformation.
                // The new image should then show about the same area as the stored one.
                MoveStage(stagePosition);

                // Get acquisition settings
                var microscopeSettings = new MicroscopeSettings();
                // The stored image's own settings are reused, so the new image is taken under the
                // conditions the stored one was taken under.
                MicroscopeSettingsCopyService.CopyToMicroscopeSettings(alignmantImage, microscopeSettings);

                // Acquire alignment image
                using (var image = AcquireImage(microscopeSettings.Optics, microscopeSettings.Acquisition, OverviewString))
                {
                    // A failed acquisition keeps the first result unchanged.
                    if (image?.RawImage == null)
                    {
                        _log.Developer2.Error("Acquisition of high LM image alignment failed");
                        return;
                    }

                    // note: just for development
                    StoreAlignmentImage(image, "Overview_Alignment_Reloaded");

                    StatusUpdateService.ReportStatus("Increasing alignment accuracy by high LM alignment..");

                    // Calculate transformation
                    try
                    {
                        CalculateImageTransformationTask.ReferenceImage = alignmantImage;
                        CalculateImageTransformationTask.TransformedImage = image;
                        CalculateImageTransformationTask.Optics = microscopeSettings.Optics;
                        CalculateImageTransformationTask.Acquisition = microscopeSettings.Acquisition;
                        // With this set, the second translation holds only the measured image
                        // shift and the linear stage-move difference. It drops the rotation-centre
                        // terms, which the first measurement already included.
                        CalculateImageTransformationTask.IgnoreRotationInducedTranslation = true;
                        ExecuteSubTask(CalculateImageTransformationTask);
                        // An unreliable second measurement leaves both AtlasTransformation and
                        // IsReliable as they were.
                        if (!CalculateImageTransformationTask.IsReliable)
                        {
                            StatusUpdateService.ReportStatus("High LM alignment is not reliable.");
                            return;
                        }

                        // Correct for rotation induced translation difference between both measurements
                        var rotationInducedTranslationCorrection = CalculateImageTransformationTask.AtlasTransformation.Translation
                            .Rotate(-CalculateImageTransformationTask.AtlasTransformation.Rotation)
                            .Rotate(AtlasTransformation.Rotation);

                        // Rotating by the second rotation negated and then by the first gives a
                        // net turn of first minus second. For example, 0.05 − 0.1 = −0.05 rad.
                        // This expresses the second translation in the frame of the first result
                        // before it is added.
                        AtlasTransformation = new AlignmentTransformation(this.AtlasTransformation.Rotation,
                            this.AtlasTransformation.Translation + rotationInducedTranslationCorrection,
                            this.AtlasTransformation.Optics,
                            this.AtlasTransformation.Acquisition
                        );

                        // The reliability check above ensures this is true here. IsReliable
                        // therefore becomes true even if the first measurement was not reliable.
                        IsReliable |= CalculateImageTransformationTask.IsReliable;
                    }
                    catch (Exception e)
                    {
                        // The exception is logged only, and the first result is kept.
                        _log.Developer2.Error($"High LM alignment failed: {e.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Throws when the selection task yields no tile, which ends the whole task.
        /// </summary>
        private ITile SelectTileForAlignment()
        {
            StatusUpdateService.ReportStatus("Selecting tile..");
            AtlasTileSelectionTask.Atlas = Atlas;
            ExecuteSubTask(AtlasTileSelectionTask);
            var tile = AtlasTileSelectionTask.Tile;
            if (tile == null)
                throw new TaskFailedException("Could not align Atlas: no tile selected");
            return tile;
        }

        private void MoveStage(StagePosition position)
        {
            StatusUpdateService.ReportStatus("Moving stage..");
            ExecuteSubTask(() =>
                {
                    // All three axes are moved, so Z also goes to the value in the given position.
                    TaskExecutionServiceProxy.MoveStage(position, StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z, 0, StageMovementOptions.None);
                }
            );
        }

        /// <summary>
        /// The image is returned through a captured local set inside the sub-task. The STEM and CCD
        /// calls take optics and acquisition in opposite argument orders.
        /// </summary>
        private MicroscopeImage AcquireImage(Optics optics, Acquisition acquisition, string acqDescription)
        {
            MicroscopeImage image = null;
            ExecuteSubTask(() =>
                {
                    if (Atlas.IsStem)
                        image = TaskExecutionServiceProxy.AcquireStemImage(acquisition, optics, acqDescription,
                            AcquireImageTaskFactory, StatusUpdateService);
                    else
                        image = TaskExecutionServiceProxy.AcquireCcdImage(optics, acquisition, acqDescription,
                            AcquireImageTaskFactory, true, AcquireCcdImageOptions.UseAlignedFocus,
                            StatusUpdateService, null, false, null, true);
                    // Runs after either acquisition branch, so progress is cleared for both camera
                    // types.
                    StatusUpdateService.ClearProgress();
                }
            );
            return image;
        }

        /// <summary>
        /// Any failure while writing is logged and not rethrown, so storing can never abort the
        /// alignment. The file name ends in a 14-digit local timestamp precise to the second. Two
        /// calls with the same name within one second therefore target the same path.
        /// </summary>
        private void StoreAlignmentImage(MicroscopeImage image, string name)
        {
            try
            {
                var baseOutputFolder = Atlas.OutputFolder;
                var dateTime = DateTime.Now;
                var dateFormatPattern = "yyyyMMddHHmmss";
                var dateTimeString = dateTime.ToString(dateFormatPattern);
                var filePath = Path.Combine(baseOutputFolder, name + "_" + dateTimeString + ".mrc");
                using (var writer = MrcFileWriter.CreateForNew(filePath, 1))
                {
                    writer.Write(image.RawImage);
                }
            }
            catch (Exception ex)
            {
                _log.Developer2.Error($"Could not store {name} image: {ex}");
            }
        }
    }
}
