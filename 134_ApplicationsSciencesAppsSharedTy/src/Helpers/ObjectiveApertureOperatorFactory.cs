/*
 * Each Create call returns a new operator over the one service passed in here, so an
 * IgnoreDisabledCheck made on one operator does not carry over to operators created later.
 */
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Makes objective aperture operators over the microscope service.
    /// </summary>
    public class ObjectiveApertureOperatorFactory : IObjectiveApertureOperatorFactory
    {
        private readonly IMicroscopeService microscopeService;

        public ObjectiveApertureOperatorFactory(IMicroscopeService microscopeService)
        {
            this.microscopeService = microscopeService;
        }

        public IObjectiveApertureOperator Create() => new ObjectiveApertureOperator(microscopeService);
    }
}
