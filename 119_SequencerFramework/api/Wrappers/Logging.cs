using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.SequencerFramework.Wrappers
{
    /// <summary>
    /// Writes the sequencer's log lines to one channel of the application log.
    /// </summary>
    public class Logging : global::SequencerFramework.ILogging
    {
        private ILogChannel Channel { get; }

        public Logging(ILogChannel channel)
        {
            Channel = channel;
        }

        public void Information(string message)
        {
            Channel.Information(message);
        }

        public void Error(string message)
        {
            Channel.Error(message);
        }
    }
}
