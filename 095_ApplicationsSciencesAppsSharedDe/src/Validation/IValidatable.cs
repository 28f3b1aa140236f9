namespace Applications.SciencesAppsShared.DecisionService.Validation
{
    /// <summary>
    /// A decision that validates itself and carries how it was made.
    /// </summary>
    public interface IValidatable
    {
        string Details { get; set; }
        bool IsValid();
    }
}
