// Stands in for a rectangle pattern of the xT server: its size (width and length), pitch, overlap, area and fill
// style beside the parameters of every pattern.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternRectangleObject : PatternShapeObject, PatternRectangleEx
    {
        public override enPatternType Type => enPatternType.PATTERN_RECTANGLE;

        public ParameterFloat Width => Float(nameof(Width));

        public ParameterFloat Length => Float(nameof(Length));

        public ParameterFillStyle FillStyle { get; } = new FillStyleParameterObject();

        public ParameterRectangularScanDirection ScanDirection => throw new NotSupportedException();

        public ParameterRectangularScanType ScanType => throw new NotSupportedException();

        public ParameterFloat PitchX => Float(nameof(PitchX));

        public ParameterFloat PitchY => Float(nameof(PitchY));

        public ParameterBoolean EqualPitch => Parameter(nameof(EqualPitch), () => new ParameterBooleanObject(false));

        public ParameterFloat Area => Float(nameof(Area));

        public ParameterFloat ActualPitchX => Float(nameof(ActualPitchX));

        public ParameterFloat ActualPitchY => Float(nameof(ActualPitchY));

        public ParameterFloat OverlapX => Float(nameof(OverlapX));

        public ParameterFloat OverlapY => Float(nameof(OverlapY));

        public ParameterFloat ActualOverlapX => Float(nameof(ActualOverlapX));

        public ParameterFloat ActualOverlapY => Float(nameof(ActualOverlapY));
    }
}
