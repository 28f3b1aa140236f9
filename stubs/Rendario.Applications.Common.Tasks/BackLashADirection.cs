// Stand-in for BackLashADirection of the outside Rendario.Applications.Common.Tasks library: the side from which a stage move approaches its alpha tilt.
namespace Rendario.Applications.Common.Tasks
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
