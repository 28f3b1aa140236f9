/*
 * Middle half of the scale, from a quarter to three quarters of the width, mapping
 * belowOptimalRangeEnd to aboveOptimalRangeStart.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class DoseRateScaleGreenPart : DoseRateScaleBarPart
    {
        private const double GreenPartWidth = 0.5;
        private const double GreenPartPositionOnScale = 0.25;
        
        private readonly double belowOptimalRangeEnd;
        private readonly double aboveOptimalRangeStart;

        public DoseRateScaleGreenPart(double belowOptimalRangeEnd, double aboveOptimalRangeStart, double doseRateControlWidth)
        {
            this.belowOptimalRangeEnd = belowOptimalRangeEnd;
            this.aboveOptimalRangeStart = aboveOptimalRangeStart;

            ReferenceMax = this.aboveOptimalRangeStart;
            ReferenceMin = this.belowOptimalRangeEnd;

            ScaleBarPartWidth = doseRateControlWidth * GreenPartWidth;
            StartOffset = doseRateControlWidth * GreenPartPositionOnScale;
        }

        /// <summary>
        /// Dose bounds are inclusive, so both range ends belong to this part.
        /// </summary>
        public override bool IsOnScaleBarPart(double doseRateCurrentValue)
        {
            return doseRateCurrentValue >= belowOptimalRangeEnd && doseRateCurrentValue <= aboveOptimalRangeStart;
        }

        /// <summary>
        /// Position bounds are exclusive, so the exact boundary positions match no part; for width
        /// 400, those are 100 and 300.
        /// </summary>
        public override bool IsCurrentPositionOnScaleBar(double positionOnScaleBar)
        {
            return positionOnScaleBar > StartOffset && positionOnScaleBar < StartOffset + ScaleBarPartWidth;
        }
    }
}
