/*
 * Creates an objective aperture operator on request.
 */
namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IObjectiveApertureOperatorFactory
    {
        IObjectiveApertureOperator Create();
    }
}
