namespace SequencerFramework
{
    /// <summary>
    /// The reporting service that the host registers and hands to every activity.
    /// </summary>
    public interface IReporting
    {
    }
}
