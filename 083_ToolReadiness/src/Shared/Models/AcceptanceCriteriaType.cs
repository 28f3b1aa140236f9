namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Value type of an acceptance criterion.
    /// </summary>
    public enum AcceptanceCriteriaType
    {
        Boolean,
        Double,
        Float,
        Integer
    }
}
