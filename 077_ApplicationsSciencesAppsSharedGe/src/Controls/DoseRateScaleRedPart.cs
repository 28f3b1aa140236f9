/*
 * Last quarter of the scale, starting at three quarters of the width and mapping
 * aboveOptimalRangeStart to aboveOptimalRangeEnd.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class DoseRateScaleRedPart : DoseRateScaleBarPart
    {
        private const double RedPartWidth = 0.25;
        private const double RedPartPositionOnScale = 0.75;

        private readonly double aboveOptimalRangeStart;
                        
        public DoseRateScaleRedPart(double aboveOptimalRangeStart, double aboveOptimalRangeEnd, double doseRateControlWidth)
        {
            this.aboveOptimalRangeStart = aboveOptimalRangeStart;

            ReferenceMax = aboveOptimalRangeEnd;
            ReferenceMin = this.aboveOptimalRangeStart;

            ScaleBarPartWidth = doseRateControlWidth * RedPartWidth;
            StartOffset = doseRateControlWidth * RedPartPositionOnScale;
        }

        /// <summary>
        /// There is no upper bound, so doses above aboveOptimalRangeEnd still match and map past
        /// the end of the scale: with width 400 and range 20 to 30, dose 40 gives 300 + 2 × 100 =
        /// 500.
        /// </summary>
        public override bool IsOnScaleBarPart(double doseRateCurrentValue)
        {
            return doseRateCurrentValue > aboveOptimalRangeStart;
        }

        /// <summary>
        /// Likewise unbounded above, so any position beyond three quarters of the width matches.
        /// </summary>
        public override bool IsCurrentPositionOnScaleBar(double positionOnScaleBar)
        {
            return positionOnScaleBar > StartOffset;
        }
    }
}
