namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    /// <summary>
    /// The sink that reports to the decision service.
    /// </summary>
    public interface IDecisionServiceConnectionSinkLogic : IDecisionServiceConnectionSink
    {
    }
}
