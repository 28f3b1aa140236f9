namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Tells whether the alignment needs a hole position.
    /// </summary>
    public class HolePosition
    {
        public bool Required { get; set; }
    }
}
