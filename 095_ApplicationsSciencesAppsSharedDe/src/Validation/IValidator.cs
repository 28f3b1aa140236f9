namespace Applications.SciencesAppsShared.DecisionService.Validation
{
    /// <summary>
    /// Tells whether a decision's value can be used.
    /// </summary>
    public interface IValidator
    {
        bool IsValid();
    }
}
