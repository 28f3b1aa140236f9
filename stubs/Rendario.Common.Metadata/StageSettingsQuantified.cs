// Stand-in for StageSettingsQuantified of the outside Rendario.Common.Metadata library: the stage section of the metadata.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class StageSettingsQuantified
    {
        public StagePositionQuantified StagePosition { get; set; } = new StagePositionQuantified();

        public Temperature HolderTemperature { get; set; }
    }
}
