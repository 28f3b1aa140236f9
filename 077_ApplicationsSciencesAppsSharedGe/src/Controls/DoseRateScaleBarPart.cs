/*
 * Base for the scale parts: it maps between the dose range ReferenceMin to ReferenceMax and a span
 * of ScaleBarPartWidth starting at StartOffset. Its own tests match nothing, so subclasses supply
 * them.
 */
using System;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class DoseRateScaleBarPart
    {
        protected double ReferenceMax { get; set; }

        protected double ReferenceMin { get; set; }

        protected double ScaleBarPartWidth { get; set; }

        protected double StartOffset { get; set; }

        public virtual bool IsOnScaleBarPart(double doseRateCurrentValue) => false;

        /// <summary>
        /// Example: with offset 100, width 200 and range 10 to 20, dose 15 maps to 0.5 × 200 + 100
        /// = 200. Equal min and max give a zero divisor, which produces NaN or infinity rather than
        /// an exception.
        /// </summary>
        public double GetPositionOnScaleBar(double doseRateCurrentValue)
        {
            var distance = ReferenceMax - ReferenceMin;
            var mappedValue = ((doseRateCurrentValue - ReferenceMin) / distance) * ScaleBarPartWidth;
            var position = mappedValue + StartOffset;
            
            return position;
        }

        public virtual bool IsCurrentPositionOnScaleBar(double positionOnScaleBar) => false;
        
        /// <summary>
        /// Inverse of GetPositionOnScaleBar, rounded to two decimals: with the same part, position
        /// 250 gives 75% and dose 17.5.
        /// </summary>
        public double GetDoseRateForScaleBarPosition(double positionOnScaleBar)
        {
            var startValue = positionOnScaleBar - StartOffset;
            var percentage = startValue / ScaleBarPartWidth * 100.0;
            var distance = ReferenceMax - ReferenceMin;

            return Math.Round(ReferenceMin + (distance * percentage) / 100, 2);
        }
    }
}
