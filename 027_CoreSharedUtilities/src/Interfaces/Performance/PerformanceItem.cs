/*
 * A plain data holder that pairs an identifier with a description.
 */
namespace Core.Shared.Utilities.Interfaces.Performance
{
    public sealed class PerformanceItem
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }
}
