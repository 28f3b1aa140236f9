/*
 * Makes an IBeamCurrentIndex usable with a zero-based index by shifting every read and write by
 * the logical minimum. Reads use ActualValue and fail when the index is unavailable. Writes go to
 * TargetValue, and range or SAL failures become ArgumentOutOfRangeException stating the valid
 * range.
 */
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Wraps the BeamCurrent index, and converts expected exceptions.
    /// </summary>
    internal class BeamCurrentIndexApertureSelected
    {
        private readonly IBeamCurrentIndex beamCurrentIndex;

        public BeamCurrentIndexApertureSelected(IBeamCurrentIndex beamCurrentIndex)
        {
            this.beamCurrentIndex = beamCurrentIndex;
        }

        public int Max
        {
            get { return beamCurrentIndex.LogicalLimits.Max; }
        }

        public int Min
        {
            get { return beamCurrentIndex.LogicalLimits.Min; }
        }

        /// <summary>
        /// Raw value in the wrapped index's own numbering; SetIndex and GetIndex reach it only
        /// after shifting by Min.
        /// </summary>
        private int BeamCurrentIndex
        {
            get
            {
                if (beamCurrentIndex.IsAvailable)
                {
                    return beamCurrentIndex.ActualValue;
                }
                throw new SALBeamsException("Aperture strips are not available");
            }
            set
            {
                try
                {
                    beamCurrentIndex.TargetValue = value;
                }
                catch (ArgumentException ex)
                {
                    // Both catch blocks build the same message, e.g. value 9 with limits 1 to 6
                    // reports 9 against 1 to 6, and keep the original exception as inner.
                    throw new ArgumentOutOfRangeException(string.Format("The requested index value of {0} is not within the valid range of {1} to {2}", value, Min, Max), ex);
                }
                catch (SALException ex)
                {
                    throw new ArgumentOutOfRangeException(string.Format("The requested index value of {0} is not within the valid range of {1} to {2}", value, Min, Max), ex);
                }
            }
        }

        public bool IsAvailable
        {
            // Unlike Min, Max and BeamCurrentIndex, this accepts a null wrapped index and reports
            // false.
            get { return (beamCurrentIndex != null) && beamCurrentIndex.IsAvailable; }
        }

        public void SetIndex(int index)
        {
            // Example: with Min 1, SetIndex(0) writes target 1 and SetIndex(4) writes 5.
            this.BeamCurrentIndex = index + this.Min;
        }

        public int GetIndex()
        {
            // Reads the actual value, not the target, so with Min 1 an actual value of 3 gives 2.
            return this.BeamCurrentIndex - this.Min;
        }
    }
}
