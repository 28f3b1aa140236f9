namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// The type of the system the server serves.
    /// </summary>
    public class SystemTypeDto
    {
        public string SystemType { get; set; }
    }
}
