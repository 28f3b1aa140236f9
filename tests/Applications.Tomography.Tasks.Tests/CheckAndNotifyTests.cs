/*
 * Tests the task that checks whether image files of a tilt series named after FileName already
 * exist in FileDirectory. Each test gets its own temporary folder with a thumbnail subfolder,
 * which the constructor creates and Dispose deletes with everything in it. In batch mode the task
 * posts one notification and deletes the series' image, mdoc and thumbnail files at once. In
 * single-acquisition mode it pauses and deletes them only after Resume. Files of another position
 * and files outside the tilt-series naming pattern are left in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Tasks.CheckAndNotify;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class CheckAndNotifyTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh GUID-named folder
        /// and sees no files from another test.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "TomoCheckAndNotify_" + Guid.NewGuid().ToString("N"));

        public CheckAndNotifyTests()
        {
            // File.WriteAllText does not create directories, so the thumbnail subfolder must exist
            // before Write puts a file into it.
            Directory.CreateDirectory(Path.Combine(_folder, ThumbnailPathHelper.ThumbnailFolderName));
        }

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// With the default empty subFolder, Path.Combine skips that part and the file lands in the
        /// folder root.
        /// </summary>
        private string Write(string name, string subFolder = "")
        {
            var path = Path.Combine(_folder, subFolder, name);
            File.WriteAllText(path, "image");
            return path;
        }

        /// <summary>
        /// FileName carries the .mrc extension, but the expected notification ends in "Position1"
        /// without it.
        /// </summary>
        private CheckAndNotifyIfFileExistsTask CreateTask(bool batchMode) =>
            new CheckAndNotifyIfFileExistsTask(new DirectoryHelper(), new ThumbnailPathHelper())
            {
                FileName = "Position1.mrc",
                FileDirectory = _folder,
                BatchMode = batchMode
            };

        [Fact]
        public void A_batch_reports_the_tilt_series_already_written_and_removes_it_with_its_thumbnails()
        {
            var image = Write("Position1_001_-12.00_20261213_101500.mrc");
            var mdoc = Write("Position1_001_-12.00_20261213_101500.mdoc");
            var thumbnail = Write("Position1_002_3.00_20261213_101512.mrc", ThumbnailPathHelper.ThumbnailFolderName);
            // "Position10" starts with the same characters as "Position1", so keeping this file
            // shows the match is not a plain prefix match.
            var otherPosition = Write("Position10_001_-12.00_20261213_101500.mrc");
            // This file has the series name but not the tilt-series name pattern, and it must
            // survive.
            var notes = Write("Position1.txt");
            var task = CreateTask(batchMode: true);
            var notifications = new List<string>();
            task.NotificationPosted += (s, e) => notifications.Add(e.Message);

            task.Execute();

            Assert.Equal(new[] { "File already exists message. Position1" }, notifications);
            Assert.False(File.Exists(image) || File.Exists(mdoc) || File.Exists(thumbnail));
            Assert.True(File.Exists(otherPosition) && File.Exists(notes));
        }

        [Fact]
        public void A_single_acquisition_waits_for_the_user_and_removes_the_files_only_when_resumed()
        {
            var image = Write("Position1_000_0.00_20261213_101500.mrc");
            var task = CreateTask(batchMode: false);
            // Execute blocks in single mode, so the test learns about the pause through the status
            // event and this event rather than from Execute returning.
            var paused = new ManualResetEventSlim();
            task.ExecutionStatusChange += (s, e) => { if (e.Data == TaskExecutionStatus.Paused) paused.Set(); };

            // Execute runs on a worker thread because it does not return until Resume is called.
            // The test thread waits up to 10 s for the Paused status.
            var run = Task.Run(() => task.Execute());
            Assert.True(paused.Wait(TimeSpan.FromSeconds(10)));
            // While the task is paused the image is still on disk, so deletion happens only after
            // the user resumes.
            Assert.True(File.Exists(image));

            task.Resume();
            Assert.True(run.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(File.Exists(image));
        }

        [Fact]
        public void Nothing_is_reported_when_no_file_of_the_series_exists()
        {
            // The folder holds only the empty thumbnail subfolder, so no series file exists.
            var task = CreateTask(batchMode: true);
            var notified = false;
            task.NotificationPosted += (s, e) => notified = true;

            task.Execute();

            Assert.False(notified);
        }
    }
}
