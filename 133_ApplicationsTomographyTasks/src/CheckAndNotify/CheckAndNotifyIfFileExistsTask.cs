/*
 * Finds existing output files that would clash with the planned output name, and either removes
 * them or waits for the user. GetFilesInConflict builds an anchored regex from the output base
 * name, a shared suffix pattern and the mrc/mdoc/xml extensions. It matches the regex against
 * names in the output directory and, when present, its thumbnail directory. The matches are stored
 * in a field that DeleteFilesInConflict reads later. In batch mode the task notifies and deletes
 * at once. Otherwise it notifies and pauses, and deletion happens only in Resume. FileName,
 * FileDirectory and BatchMode must be set before execution.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Tasks;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IReadOnlyCollection = System.Collections.Generic.IReadOnlyCollection<string>;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckAndNotifyIfFileExistsTask : ControllableCompositeTask, ICheckAndNotifyIfFileExistsTask
    {
        /// <summary>
        /// Extension alternatives only; the ^ and $ anchors are added around the full pattern in
        /// GetFilesInConflict.
        /// </summary>
        private const string FileExtensionRegexPattern = @"\.(mrc|mdoc|xml)";
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IThumbnailPathHelper _thumbnailPath;
        /// <summary>
        /// Written by every conflict check and read by DeleteFilesInConflict, including from Resume
        /// after an interactive pause.
        /// </summary>
        private IReadOnlyCollection _filesInConflict;

        public CheckAndNotifyIfFileExistsTask([NotNull] IDirectoryHelper directoryHelper, [NotNull] IThumbnailPathHelper thumbnailPath)
        {
            _directoryHelper = directoryHelper ?? throw new System.ArgumentNullException(nameof(directoryHelper));
            _thumbnailPath = thumbnailPath ?? throw new System.ArgumentException(nameof(thumbnailPath));
        }

        public string FileName { get; set; }

        public string FileDirectory { get; set; }

        public bool BatchMode { get; set; }

        protected override void OnExecute()
        {
            CheckAndNotifyIfFileExists();
            CheckExecutionStatus();
        }

        private void CheckAndNotifyIfFileExists()
        {
            _filesInConflict = GetFilesInConflict();
            // An empty result means nothing clashes: no message, no deletion, no pause.
            if (_filesInConflict.Count <= 0)
            {
                return;
            }

            // The message names the output base name without its extension.
            string overwriteInfo = string.Format(Resources.FileAlreadyExistsMessage, Path.GetFileNameWithoutExtension(FileName));

            if (BatchMode)
            {
                ShowNotification(overwriteInfo);
                // With no user to answer in batch mode, the conflicting files are removed straight
                // away.
                DeleteFilesInConflict();
            }
            else
            {
                ShowNotification($"{overwriteInfo} {Resources.FileOverwriteMessage}");
                // Interactive runs stop here; the files are deleted only when Resume is called.
                Pause();
            }
        }

        public override void Resume()
        {
            // Deletes the conflicts recorded by the most recent check before handing control back
            // to the base Resume.
            DeleteFilesInConflict();
            base.Resume();
        }

        protected IReadOnlyCollection GetFilesInConflict()
        {
            string fileNameWithNoExtension = Path.GetFileNameWithoutExtension(FileName);
            // Example: FileName "tilt_01.mrc" gives base "tilt_01", which is escaped and anchored
            // as ^tilt_01 followed by the suffix pattern and \.(mrc|mdoc|xml)$. A null base name
            // becomes the empty string.
            var regexPattern = $"^{Regex.Escape(fileNameWithNoExtension ?? string.Empty)}{TomographyFilePatterns.FilenameSuffixPattern}{FileExtensionRegexPattern}$";
            var regex = new Regex(regexPattern);

            IEnumerable<string> existingTomoFiles = _directoryHelper.FileNames(FileDirectory);
            string thumbnailDirectory = _thumbnailPath.GetThumbnailDirectory(FileDirectory);
            if (_directoryHelper.DirectoryExists(thumbnailDirectory))
            {
                // The thumbnail directory is listed only if it exists; otherwise only the output
                // directory is searched.
                existingTomoFiles = existingTomoFiles.Concat(_directoryHelper.FileNames(thumbnailDirectory));
            }

            // The regex is tested on FileNameInPath of each entry. Distinct drops repeated
            // entries, and ToList fixes the result so deletion later does not re-list the
            // directories.
            IReadOnlyCollection filesInConflict = existingTomoFiles.Where(x => regex.IsMatch(_directoryHelper.FileNameInPath(x))).Distinct().ToList();

            return filesInConflict;
        }

        private void DeleteFilesInConflict()
        {
            string thumbnailDirectory = _thumbnailPath.GetThumbnailDirectory(FileDirectory);

            // Each entry is tried in both directories, and DeleteFileIfExists tolerates the
            // directory where it is absent. Path.Combine returns the entry itself if the entry is
            // a rooted path.
            foreach (string file in _filesInConflict)
            {
                _directoryHelper.DeleteFileIfExists(Path.Combine(FileDirectory, file));
                _directoryHelper.DeleteFileIfExists(Path.Combine(thumbnailDirectory, file));
            }
        }
    }
}
