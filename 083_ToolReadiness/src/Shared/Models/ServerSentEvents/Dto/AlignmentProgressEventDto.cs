namespace ToolReadiness.Shared.Models.ServerSentEvents.Dto
{
    /// <summary>
    /// Payload of an AlignmentProgress event.
    /// </summary>
    public class AlignmentProgressEventDto
    {
    }
}
