namespace SequencerFramework
{
    /// <summary>
    /// The log that the host registers and hands to every activity.
    /// </summary>
    public interface ILogging
    {
        void Information(string message);

        void Error(string message);
    }
}
