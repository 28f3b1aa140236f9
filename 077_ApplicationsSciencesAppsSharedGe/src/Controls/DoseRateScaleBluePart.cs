/*
 * First quarter of the scale, mapping belowOptimalRangeStart to belowOptimalRangeEnd, starting
 * from position 0.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class DoseRateScaleBluePart : DoseRateScaleBarPart
    {
        private readonly double belowOptimalRangeEnd;
        private const double BluePartWidth = 0.25;

        public DoseRateScaleBluePart(double belowOptimalRangeStart, double belowOptimalRangeEnd, double doseRateControlWidth)
        {
            this.belowOptimalRangeEnd = belowOptimalRangeEnd;

            ReferenceMax = this.belowOptimalRangeEnd;
            ReferenceMin = belowOptimalRangeStart;

            StartOffset = 0.0;
            ScaleBarPartWidth = doseRateControlWidth * BluePartWidth;
        }

        /// <summary>
        /// Any dose below the range end matches, including doses below the range start, which map
        /// to negative positions.
        /// </summary>
        public override bool IsOnScaleBarPart(double doseRateCurrentValue)
        {
            return doseRateCurrentValue < belowOptimalRangeEnd;
        }

        /// <summary>
        /// Also matches negative positions, since there is no lower bound.
        /// </summary>
        public override bool IsCurrentPositionOnScaleBar(double positionOnScaleBar)
        {
            return positionOnScaleBar < ScaleBarPartWidth;
        }
    }
}
