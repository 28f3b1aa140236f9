/*
 * Holds the outcome of one check, with a reason when it fails.
 */
namespace Core.Shared.Interfaces.Checks
{
    public sealed class ServiceCheck
    {
        public string Id { get; set; }
        public bool Passed { get; set; }
        public string NotPassedReason { get; set; }
    }
}
