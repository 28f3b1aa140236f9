using Prism.Modularity;

namespace Applications.Epu.Sequencer
{
    /// <summary>
    /// EPU's sequencer activities, loaded after the sequencer framework module. No part holds them, so it registers nothing.
    /// </summary>
    public class EpuSequencerModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
