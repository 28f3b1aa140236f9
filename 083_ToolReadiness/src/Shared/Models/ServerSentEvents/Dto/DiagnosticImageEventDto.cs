namespace ToolReadiness.Shared.Models.ServerSentEvents.Dto
{
    /// <summary>
    /// Payload of a DiagnosticImage event.
    /// </summary>
    public class DiagnosticImageEventDto
    {
    }
}
