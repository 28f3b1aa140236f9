namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// Error body of the v2 API.
    /// </summary>
    public class ErrorDto
    {
        public string Message { get; set; }
    }
}
