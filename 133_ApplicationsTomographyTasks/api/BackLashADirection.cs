// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks
{
    public enum BackLashADirection
    {
        None,
        Off,
        Positive,
        Negative,
        Increasing,
        Decreasing
    }
}
