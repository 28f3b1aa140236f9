/*
 * Startup check that asks the screening data service to initialize the last acquired screening
 * session, then records Verified or Error in Result from the returned IsInitialized flag.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions
{
    public class LastAcquiredScreeningSessionInitializationCheck : ScreeningSessionCheckBase
    {
        public LastAcquiredScreeningSessionInitializationCheck(Action resolveAction, IScreeningDataCheckService screeningDataCheckService)
            : base(resolveAction, screeningDataCheckService)
        {
        }

        public override ResultDescription Perform()
        {
            // Each call to Perform starts initialization again and overwrites Result.
            var initializationResult = ScreeningDataCheckService.InitializeScreeningSession();

            if (initializationResult.IsInitialized)
            {
                Result = new ResultDescription("Success", ResultDescription.VerificationResult.Verified, null);
            }
            else
            {
                // When the service gives no ErrorDescription, the fixed text about an undefined
                // path is shown in its place.
                Result = new ResultDescription("SessionCheck", ResultDescription.VerificationResult.Error, "SessionCheck", StartupCheckDescriptions.LastScreeningSessionNotLoadable(initializationResult.ErrorDescription ?? "Screening session path is not defined"));
            }

            return Result;
        }
    }
}
