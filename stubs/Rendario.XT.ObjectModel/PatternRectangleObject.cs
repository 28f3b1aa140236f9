// Stands in for a rectangle pattern of the xT server: its size (width and length), pitch, overlap, area and fill
// style beside the parameters of every pattern.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    /// <summary>
    /// Scan direction, scan type, equal pitch and the actual pitches and overlaps throw
    /// NotSupportedException in this stub, where the server gives them as parameters.
    /// </summary>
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

        public ParameterBoolean EqualPitch => throw new NotSupportedException();

        public ParameterFloat Area => Float(nameof(Area));

        public ParameterFloat ActualPitchX => throw new NotSupportedException();

        public ParameterFloat ActualPitchY => throw new NotSupportedException();

        public ParameterFloat OverlapX => Float(nameof(OverlapX));

        public ParameterFloat OverlapY => Float(nameof(OverlapY));

        public ParameterFloat ActualOverlapX => throw new NotSupportedException();

        public ParameterFloat ActualOverlapY => throw new NotSupportedException();
    }
}
