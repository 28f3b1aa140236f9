/*
 * Saves atlas sessions through AtlasDataServiceXml into a per-instance temporary folder and checks
 * them by building a second service, which shares nothing in memory with the first and so sees
 * only what was written to disk. The constructor redirects XDG_DATA_HOME below that folder before
 * any service exists, and Dispose clears the variable and deletes the folder recursively.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence.Tests
{
    /// <summary>
    /// Atlas sessions written to and read from a temporary folder; the session configuration goes
    /// to a temporary user data folder.
    /// </summary>
    public sealed class AtlasDataServiceTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own folder, and xUnit makes one instance per test.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "AtlasDataServiceTests_" + Guid.NewGuid().ToString("N"));

        public AtlasDataServiceTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "userdata"));
        }

        // An absolute base folder puts the default storage in the temporary folder.
        private AtlasDataServiceXml CreateService(OperatingMode mode)
        {
            var service = new AtlasDataServiceXml(new StatusUpdateService(), new ApplicationInfo("Tests", Path.Combine(_folder, "default")));
            // The service is initialized for a mode before use; a fresh service initialized for
            // Stem already has the last Stem session current, which the first test relies on.
            service.InitializeAtlasDataService(mode);
            return service;
        }

        [Fact]
        public void A_created_session_is_saved_and_loads_back_and_is_the_last_session_of_its_mode()
        {
            var service = CreateService(OperatingMode.Stem);
            service.CreateSession("Grid1", _folder);
            // The session file is "<storage folder>/<name>/Atlas.dm", and that full path serves as
            // the session id.
            var file = Path.Combine(_folder, "Grid1", "Atlas.dm");

            var loaded = CreateService(OperatingMode.Stem);
            Assert.Equal(file, loaded.LastSessionId);
            Assert.Equal("Grid1", loaded.CurrentSession.Name);
            Assert.Equal(_folder, loaded.CurrentSession.StorageFolder);
            Assert.True(loaded.CurrentSession.Atlas.IsStem);
            Assert.True(loaded.CanAccessSessionContent(file));
            Assert.Equal("Grid1", loaded.RetrieveSession(file).Name);
        }

        [Fact]
        public void A_session_of_the_other_mode_or_a_broken_file_is_refused_and_the_current_session_stays()
        {
            CreateService(OperatingMode.Stem).CreateSession("StemGrid", _folder);
            var temService = CreateService(OperatingMode.Tem);
            temService.CreateSession("TemGrid", _folder);
            var broken = Path.Combine(_folder, "Broken", "Atlas.dm");
            Directory.CreateDirectory(Path.GetDirectoryName(broken));
            File.WriteAllText(broken, "not an atlas");

            // A session of the other mode is refused with its own exception type; the unreadable
            // file only needs to throw something.
            Assert.Throws<ApplicationModeMismatchException>(() => temService.LoadSession(Path.Combine(_folder, "StemGrid", "Atlas.dm")));
            Assert.ThrowsAny<Exception>(() => temService.LoadSession(broken));
            // Neither failed load replaces the session that temService created.
            Assert.Equal("TemGrid", temService.CurrentSession.Name);
            Assert.False(temService.CanAccessSessionContent(broken));
            Assert.Null(temService.RetrieveSession(broken));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            Directory.Delete(_folder, true);
        }
    }
}
