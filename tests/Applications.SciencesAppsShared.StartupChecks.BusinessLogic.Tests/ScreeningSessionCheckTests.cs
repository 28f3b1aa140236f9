/*
 * Tests two startup checks over screening session data: the check that loads the last acquired
 * screening session, and the check that reads the atlas the application's session points at. Each
 * test writes a real session to disk through the XML atlas data service. It then corrupts or
 * redirects that session and expects the check's result to go from passed to error. The
 * constructor points XDG_DATA_HOME into a temporary folder made for each test instance, and
 * Dispose clears the variable and deletes the folder, so each test runs in its own folder.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Applications.SciencesAppsShared.GridAtlas.Service.ScreeningDataCheck;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Sessions;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Tests
{
    /// <summary>
    /// The screening session checks over the grid atlas service's local data check, with the
    /// sessions in a temporary folder (no instrument: TEM mode).
    /// </summary>
    public sealed class ScreeningSessionCheckTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and xUnit builds one instance per
        /// test, so each test gets a folder of its own.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ScreeningSessionCheckTests_" + Guid.NewGuid().ToString("N"));

        public ScreeningSessionCheckTests()
        {
            // Anything resolved through XDG_DATA_HOME now lands inside the temporary folder and is
            // deleted with it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "userdata"));
        }

        /// <summary>
        /// The application's session checker, which the program hands to the check.
        /// </summary>
        private sealed class SessionWithAtlas : ISessionWithAtlasChecker
        {
            /// <summary>
            /// Starts as null, which the access check has to treat as "no atlas open".
            /// </summary>
            public string AtlasPath { get; set; }

            public string GetAtlasPath() => AtlasPath;
        }

        /// <summary>
        /// Each call builds a new service whose default folder also lies under the temporary
        /// folder, so nothing is written outside it.
        /// </summary>
        private AtlasDataServiceXml CreateAtlasDataService() =>
            new AtlasDataServiceXml(new StatusUpdateService(), new ApplicationInfo("Tests", Path.Combine(_folder, "default")));

        private string CreateSession(string name)
        {
            var service = CreateAtlasDataService();
            // The service is initialized in TEM mode before the session is created.
            service.InitializeAtlasDataService(OperatingMode.Tem);
            service.CreateSession(name, _folder);
            // The returned path assumes the service lays a session out as folder/name/Atlas.dm; if
            // that layout changes, the tests corrupt or point at the wrong file.
            return Path.Combine(_folder, name, "Atlas.dm");
        }

        private ScreeningDataCheckServiceLocal CreateDataCheck() =>
            new ScreeningDataCheckServiceLocal(new ScreeningDataServiceXml(CreateAtlasDataService()));

        [Fact]
        public void The_last_session_check_passes_a_readable_session_and_refuses_a_broken_one_naming_its_path()
        {
            var file = CreateSession("Grid1");
            var check = new LastAcquiredScreeningSessionInitializationCheck(null, CreateDataCheck());
            // The session just created is the last acquired one, and it is still readable.
            Assert.True(check.Perform().IsPassed);

            // Overwriting the atlas with plain text makes the same session fail to load on the
            // next run of the check.
            File.WriteAllText(file, "not an atlas");
            var result = check.Perform();

            Assert.True(result.IsError);
            // The description must match, word for word, the text built for that exact file path.
            Assert.Equal(StartupCheckDescriptions.LastScreeningSessionNotLoadable(file), result.Description);
        }

        [Fact]
        public void The_atlas_access_check_passes_no_or_a_readable_atlas_and_refuses_an_unreadable_one()
        {
            var file = CreateSession("Grid2");
            var session = new SessionWithAtlas();
            var check = new AtlasSessionDataAccessCheck(null, CreateDataCheck(), session);
            // With AtlasPath still null, there is nothing to access, and the check passes.
            Assert.True(check.Perform().IsPassed);

            session.AtlasPath = file;
            Assert.True(check.Perform().IsPassed);

            // The folder "Unknown" was never created, so this atlas cannot be read.
            session.AtlasPath = Path.Combine(_folder, "Unknown", "Atlas.dm");
            Assert.True(check.Perform().IsError);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            // The delete is recursive, so it also removes the sessions the test created.
            Directory.Delete(_folder, true);
        }
    }
}
