using Prism.Modularity;

namespace Applications.SciencesAppsShared.GridAtlas.Sequencer
{
    /// <summary>
    /// The grid atlas sequencer activities, loaded after the sequencer framework module when the shell hosts the atlas service. No part holds them, so it registers nothing.
    /// </summary>
    public class AtlasSequencerModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
