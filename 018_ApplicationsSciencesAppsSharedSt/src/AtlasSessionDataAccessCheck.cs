/*
 * Startup check that confirms the session path reported by the atlas session checker can be opened
 * through the screening data service. Perform starts from a Verified result and replaces it with
 * an Error only when a non-empty path fails the access test. Resolve and the shared service come
 * from ScreeningSessionCheckBase.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Types.Sessions;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions
{
    public class AtlasSessionDataAccessCheck : ScreeningSessionCheckBase
    {
        private readonly ISessionWithAtlasChecker _sessionChecker;

        public AtlasSessionDataAccessCheck(Action resolveAction, IScreeningDataCheckService screeningDataCheckService, ISessionWithAtlasChecker sessionChecker)
            : base(resolveAction, screeningDataCheckService)
        {
            _sessionChecker = sessionChecker.ThrowWhenNull(nameof(sessionChecker));
        }

        public override ResultDescription Perform()
        {
            Result = new ResultDescription("Success", ResultDescription.VerificationResult.Verified, null);

            var lastSessionPath = _sessionChecker.GetAtlasPath();

            // A null or empty path skips the access test, so the check passes when no atlas
            // session path is known.
            if (!string.IsNullOrEmpty(lastSessionPath))
            {
                if (ScreeningDataCheckService.CanAccessSessionContent(lastSessionPath))
                {
                    return Result;
                }

                Result = new ResultDescription("SessionCheck", ResultDescription.VerificationResult.Error, "SessionCheck", StartupCheckDescriptions.LastScreeningSessionNotLoadable(lastSessionPath));
            }

            return Result;
        }
    }
}
