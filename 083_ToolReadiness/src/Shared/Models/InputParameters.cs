namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Parameters of an alignment request, sent as given.
    /// </summary>
    public class InputParameters
    {
    }
}
