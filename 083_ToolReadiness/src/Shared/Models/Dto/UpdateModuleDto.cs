namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// Changes to one alignment module, sent as given.
    /// </summary>
    public class UpdateModuleDto
    {
    }
}
