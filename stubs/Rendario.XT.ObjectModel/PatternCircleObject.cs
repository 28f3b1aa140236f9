// Stands in for a circle pattern of the xT server: its outer and inner diameters, pitches, overlaps, area, fill style
// and scan direction beside the parameters of every pattern. Its total diameter follows its outer diameter.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternCircleObject : PatternShapeObject, PatternCircleEx
    {
        public PatternCircleObject()
        {
            ((ParameterFloatObject)OuterDiameter).OnValueChanged += diameter => TotalDiameter.Value = diameter;
        }

        public override enPatternType Type => enPatternType.PATTERN_CIRCLE;

        public ParameterFillStyle FillStyle { get; } = new FillStyleParameterObject();

        public ParameterFloat InnerDiameter => Float(nameof(InnerDiameter));

        public ParameterFloat OuterDiameter => Float(nameof(OuterDiameter));

        public ParameterFloat OverlapRadial => Float(nameof(OverlapRadial));

        public ParameterFloat OverlapTangential => Float(nameof(OverlapTangential));

        public ParameterFloat OverlapX => Float(nameof(OverlapX));

        public ParameterFloat OverlapY => Float(nameof(OverlapY));

        public ParameterFloat PitchRadial => Float(nameof(PitchRadial));

        public ParameterFloat PitchTangential => Float(nameof(PitchTangential));

        public ParameterFloat PitchX => Float(nameof(PitchX));

        public ParameterFloat PitchY => Float(nameof(PitchY));

        public ParameterCircularScanDirection ScanDirection { get; } = new CircularScanDirectionParameterObject();

        public ParameterCircularScanType ScanType => throw new NotSupportedException();

        public ParameterFloat Area => Float(nameof(Area));
    }
}
