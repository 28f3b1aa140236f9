// Stands in for a line pattern of the xT server: its start and end points, length, pitch and overlap beside the
// parameters of every pattern.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternLineObject : PatternShapeObject, PatternLineEx
    {
        public override enPatternType Type => enPatternType.PATTERN_LINE;

        public ParameterFloat StartX => Float(nameof(StartX));

        public ParameterFloat StartY => Float(nameof(StartY));

        public ParameterFloat EndX => Float(nameof(EndX));

        public ParameterFloat EndY => Float(nameof(EndY));

        public ParameterFloat Length => Float(nameof(Length));

        public ParameterFloat Overlap => Float(nameof(Overlap));

        public ParameterFloat Pitch => Float(nameof(Pitch));
    }
}
