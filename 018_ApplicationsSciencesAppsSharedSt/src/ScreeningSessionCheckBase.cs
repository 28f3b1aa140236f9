/*
 * Shared base for the screening session checks. It holds the screening data service that their
 * Perform methods use, exposes the Result they set, and implements Resolve.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions
{
    public abstract class ScreeningSessionCheckBase : CheckWithDependencies, IResolvableCheck
    {
        private Action _resolveAction;
        protected IScreeningDataCheckService ScreeningDataCheckService { get; }

        /// <summary>
        /// Passes an empty type array to CheckWithDependencies. The resolve action may be null.
        /// </summary>
        protected ScreeningSessionCheckBase(Action resolveAction, IScreeningDataCheckService screeningDataCheckService) : base(Array.Empty<Type>())
        {
            _resolveAction = resolveAction;
            ScreeningDataCheckService = screeningDataCheckService.ThrowWhenNull(nameof(screeningDataCheckService));
        }

        public ResultDescription Result { get; protected set; }

        /// <summary>
        /// Runs the optional resolve action first, then resets the screening session through the
        /// service. The reset's returned flag is ignored.
        /// </summary>
        public void Resolve()
        {
            _resolveAction?.Invoke();
            ScreeningDataCheckService.ResetScreeningSession();
        }
    }
}
