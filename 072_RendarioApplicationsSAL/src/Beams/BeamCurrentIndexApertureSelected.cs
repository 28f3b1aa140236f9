namespace Rendario.Applications.SAL.Beams
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>The beam current index aperture selected.</summary>
    internal class BeamCurrentIndexApertureSelected
    {
        /// <summary>The beam current index.</summary>
        private readonly IBeamCurrentIndex beamCurrentIndex;

        /// <summary>Initializes a new instance of the <see cref="BeamCurrentIndexApertureSelected"/> class.</summary>
        /// <param name="beamCurrentIndex">The beam current index.</param>
        public BeamCurrentIndexApertureSelected(IBeamCurrentIndex beamCurrentIndex)
        {
            this.beamCurrentIndex = beamCurrentIndex;
        }

        /// <summary>Gets the maximum.</summary>
        public int Max
        {
            // Read on every access because the logical limits can change at run time, so a cached
            // value could go stale.
            get
            {
                // it was observed that the max and min can change, therefore we will ask again every time
                return this.beamCurrentIndex.LogicalLimits.Max;
            }
        }

        /// <summary>Gets the minimum.</summary>
        public int Min
        {
            get
            {
                // it was observed that the max and min can change, therefore we will ask again every time
                return this.beamCurrentIndex.LogicalLimits.Min;
            }
        }

        /// <summary>Gets or sets the beam current index.</summary>
        /// <exception cref="SALBeamsException">Aperture strips are not available</exception>
        /// <exception cref="ArgumentOutOfRangeException">The index value is not in the range of Min to Max</exception>
        private int BeamCurrentIndex
        {
            // Throws when the aperture strips are unavailable rather than returning a stale or
            // default value.
            get
            {
                if (this.beamCurrentIndex.IsAvailable)
                {
                    return this.beamCurrentIndex.ActualValue;
                }

                throw new SALBeamsException("Aperture strips are not available");
            }

            // Both argument errors and SAL errors from the object model are rethrown as
            // ArgumentOutOfRangeException, so callers see one error type for a bad index.
            set
            {
                try
                {
                    this.beamCurrentIndex.TargetValue = value;
                }
                catch (ArgumentException ae)
                {
                    throw new ArgumentOutOfRangeException(
                        String.Format(
                            "The requested index value of {0} is not within the valid range of {1} to {2}",
                            value,
                            this.Min,
                            this.Max),
                        ae);
                }
                catch (SALException se)
                {
                    // workaround. there is a bug in APM! the logical limit can change and if the limit is wrong we will get a COM Exception
                    throw new ArgumentOutOfRangeException(
                        String.Format(
                            "The requested index value of {0} is not within the valid range of {1} to {2}",
                            value,
                            this.Min,
                            this.Max),
                        se);
                }
            }
        }

        /// <summary>Gets a value indicating whether is available.</summary>
        /// <value>The is available.</value>
        public bool IsAvailable
        {
            get
            {
                // Also false when no beam current index object was supplied, so this check is safe
                // to call first.
                return this.beamCurrentIndex != null && this.beamCurrentIndex.IsAvailable;
            }
        }

        /// <summary>Sets the index.</summary>
        /// <param name="index">The index.</param>
        public void SetIndex(int index)
        {
            // current index is defined as zero baased
            // e.g. if max is 6 and min is 2
            // current index = 1 will result in setting the IBeamCurrentIndexControl.TargetValue = 2
            this.BeamCurrentIndex = index + this.Min;
        }

        /// <summary>Gets the index.</summary>
        /// <returns>The index.</returns>
        public int GetIndex()
        {
            // The result is zero based. For example, with Min 2 and an actual value of 5 the index
            // is 3.
            var result = 0;

            // current index is defined as zero baased
            // e.g. if max is 6 and min is 2
            // IBeamCurrentIndexControl.ActualValue will be between 2 to 6 in this case the current index will be between 0 to 4.
            result = this.BeamCurrentIndex - this.Min;

            return result;
        }
    }
}
