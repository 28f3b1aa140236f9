namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// How far ahead the server plans alignments, as it returns it.
    /// </summary>
    public class AlignmentLookAheadDto
    {
    }
}
