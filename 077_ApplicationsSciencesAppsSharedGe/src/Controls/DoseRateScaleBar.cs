/*
 * Splits a scale of the given width into three parts, each mapping its own dose range linearly
 * onto its own span, and finds the part that covers a given dose value or scale position.
 */
using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class DoseRateScaleBar
    {
        private IEnumerable<DoseRateScaleBarPart> doseRateScaleBarParts;

        public DoseRateScaleBar(double belowOptimalRangeStart, double belowOptimalRangeEnd,
                                double aboveOptimalRangeStart, double aboveOptimalRangeEnd, 
                                double doseRateControlWidth)
        {
            // List order matters because lookups take the first match: a dose equal to
            // belowOptimalRangeEnd goes to the middle part, since the first part's test is strict.
            doseRateScaleBarParts = new List<DoseRateScaleBarPart>
            {
                new DoseRateScaleBluePart(belowOptimalRangeStart, belowOptimalRangeEnd, doseRateControlWidth),
                new DoseRateScaleGreenPart(belowOptimalRangeEnd, aboveOptimalRangeStart, doseRateControlWidth),
                new DoseRateScaleRedPart(aboveOptimalRangeStart, aboveOptimalRangeEnd, doseRateControlWidth)
            };
        }
        
        public DoseRateScaleBarPart GetScaleBarPartFromDoseValue(double doseRateCurrentValue)
        {
            return doseRateScaleBarParts.FirstOrDefault(x => x.IsOnScaleBarPart(doseRateCurrentValue));
        }

        /// <summary>
        /// Returns null where no part matches: with width 400, position 100 is not below 100, not
        /// strictly inside 100 to 300, and not above 300.
        /// </summary>
        public DoseRateScaleBarPart GetScaleBarPartFromPosition(double mousePosition)
        {
            return doseRateScaleBarParts.FirstOrDefault(x => x.IsCurrentPositionOnScaleBar(mousePosition));
        }
    }
}
