/*
 * Finds the files in the output directory whose names match a regex and passes each one to the
 * tilt-series post-processor, which sorts it by tilt angle and creates thumbnails.
 * SortingInProgress is raised with true before the first file and with false after the last, and
 * only when at least one file matches. CheckExecutionStatus is called before the search, before
 * and after each file, and at the end. A TaskStoppedException passes through unchanged. Any other
 * failure is wrapped in a SortingOutputFileException that carries the file path.
 */
using Applications.Tomography.BusinessLogic;
using Applications.SciencesAppsShared.Tasks;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Applications.Tomography.Tasks
{
    public class SortOutputFileTask : ControllableCompositeTask, ISortOutputFileTask
    {
        /// <summary>
        /// Write-only from outside; the value is passed to the post-processor for every file, as
        /// IsBatch is.
        /// </summary>
        public bool IsSortRequired { private get; set; } = true;
        private readonly ITiltSeriesPostProcessor _tiltSeriesPostProcessor;
        private readonly IDirectoryHelper _directoryHelper;

        public SortOutputFileTask(ITiltSeriesPostProcessor tiltSeriesPostProcessor, IDirectoryHelper directoryHelper)
        {
            _tiltSeriesPostProcessor = tiltSeriesPostProcessor;
            _directoryHelper = directoryHelper;
        }

        public string TiltSeriesOutputDirectory { get; set; }

        public string TiltSeriesOutputFileNamePattern { get; set; }

        public bool IsBatch { private get; set; }

        public event EventHandler<bool> SortingInProgress;

        protected override void OnExecute()
        {
            CheckExecutionStatus();

            // A null pattern makes the Regex constructor throw ArgumentNullException.
            var filePattern = new Regex(TiltSeriesOutputFileNamePattern);
            // Every file in the directory is listed, then only those whose file name, not full
            // path, matches the pattern are kept.
            var outputFileNames = _directoryHelper.FileNames(TiltSeriesOutputDirectory, "*").Where(filePath => filePattern.IsMatch(_directoryHelper.FileNameInPath(filePath))).ToArray();

            // When no file matches, no SortingInProgress event is raised at all.
            if (outputFileNames.Length > 0)
            {
                // Notify about beginning of sorting
                SortingInProgress?.Invoke(this, true);

                // Sort the output file
                foreach (var outputFileName in outputFileNames)
                {
                    CheckExecutionStatus();
                    SortFile(outputFileName);
                    CheckExecutionStatus();
                }

                // Notify about end of sorting
                SortingInProgress?.Invoke(this, false);
            }
            CheckExecutionStatus();
        }

        private void SortFile(string filePath)
        {
            try
            {
                _tiltSeriesPostProcessor.SortImagesByTiltAngleAndCreateThumbnails(filePath, IsSortRequired, IsBatch);
            }
            catch (TaskStoppedException)
            {
                // A stop is rethrown as is, so it is not reported as a sorting error.
                throw;
            }
            catch (NotEnoughDiscSpaceException ex)
            {
                // Wrap NotEnoughDiscSpaceException within a more generic exception
                throw new SortingOutputFileException(GetBaseSortingError(filePath) + " - " + Resources.LowCapacitySpaceDisk + " " + ex.Path, ex);
            }
            catch (Exception ex)
            {
                // The wrapped message is the sorting error resource, a space and the file path,
                // with the original exception kept as the inner exception.
                throw new SortingOutputFileException(GetBaseSortingError(filePath), ex);
            }
        }

        private static string GetBaseSortingError(string filePath)
        {
            return Resources.SortingErrorMessage + " " + filePath;
        }
    }
}
