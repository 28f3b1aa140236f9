namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    /// <summary>
    /// The sink used while the decision service is disabled or no DMP user is logged in.
    /// </summary>
    public interface IDecisionServiceConnectionSinkByPass : IDecisionServiceConnectionSink
    {
    }
}
