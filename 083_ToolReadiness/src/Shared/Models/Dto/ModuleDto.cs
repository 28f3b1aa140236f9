namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// One alignment module.
    /// </summary>
    public class ModuleDto
    {
    }
}
