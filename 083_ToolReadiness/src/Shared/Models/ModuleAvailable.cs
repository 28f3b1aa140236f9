namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Tells whether a module can run.
    /// </summary>
    public class ModuleAvailable
    {
    }
}
