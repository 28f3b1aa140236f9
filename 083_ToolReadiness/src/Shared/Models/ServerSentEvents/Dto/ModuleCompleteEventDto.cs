namespace ToolReadiness.Shared.Models.ServerSentEvents.Dto
{
    /// <summary>
    /// Payload of a ModuleComplete event.
    /// </summary>
    public class ModuleCompleteEventDto
    {
    }
}
