namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    /// <summary>
    /// The application's answer to whether an existing atlas may be replaced.
    /// </summary>
    public enum VerificationResult
    {
    }
}
