/*
 * Compares the instrument's TEM server version with a minimum read from the application settings.
 * The setting's key is built from the application type, and the check fails with an Error when the
 * server is older.
 */
using System;
using System.Configuration;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Fails when the microscope server is older than the version that the application setting
    /// "&lt;application type&gt;MinimumTemServerVersion" names; with no such setting any version does.
    /// </summary>
    public class VersionCompatibilityCheck : CheckWithDependencies
    {
        private readonly ApplicationType applicationType;

        public VersionCompatibilityCheck(IMicroscopeService microscopeService, ApplicationType applicationType)
            : base(typeof(InstrumentServerCompatibilityCheck))
        {
            microscopeService.ThrowWhenNull(nameof(microscopeService));
            this.applicationType = applicationType;
        }

        public override ResultDescription Perform()
        {
            var serverVersion = OmpFactory.Instrument.Configuration.TemServerVersion;
            // The key is the enum name followed by the suffix: Tomography gives
            // "TomographyMinimumTemServerVersion".
            var minimum = ConfigurationManager.AppSettings[applicationType + "MinimumTemServerVersion"];

            // A missing setting passes. A value that Version.Parse rejects throws, and the runner
            // records that exception as an Error result. Versions compare component by component,
            // so 7.10 is newer than 7.9.
            return minimum != null && serverVersion < Version.Parse(minimum)
                ? new ResultDescription(nameof(VersionCompatibilityCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.ServerVersionTooOld(serverVersion.ToString(), minimum, applicationType))
                : new ResultDescription(nameof(VersionCompatibilityCheck), ResultDescription.VerificationResult.Verified);
        }
    }
}
