using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Represents an aperture.
    /// </summary>
    internal class Aperture : IAperture
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Aperture class.
        /// </summary>
        internal Aperture()
        {
        }
        #endregion

        #region IAperture Members

        /// <summary>
        /// Gets the initial diameter of an aperture.
        /// </summary>
        public Length InitialDiameter
        {
            get
            {
                try
                {
                    // An SI prefix exponent: with -6 the diameter below is 10 × 10^-6 m, that is
                    // 10 µm, assuming the enum value equals the exponent.
                    int MagnitudeOfInitialDiameter = -6;
                    
                    Length InitialDiameterOfAperture = new Length(10, (Rendario.Common.Types.SIPrefix)MagnitudeOfInitialDiameter);

                    return InitialDiameterOfAperture;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get aperture diameter", ex);
                }
            }
        }

        #endregion

        #region IIsAvailable Members

        /// <summary>
        /// Gets the availability of the feature.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // As this interface is represented as a feature at the gui it is available all the time.
                return true;
            }
        }

        #endregion

        #region IAperture Members

        public int ApertureIndex
        {
            // All three values below are fixed: index 0, lifetime 0, disabled.
            get { return 0; }
        }

        public int LifeTime
        {
            get { return 0; }
        }

        public bool IsEnabled
        {
            get { return false; }
            // Writes are ignored, so IsEnabled always reads false.
            set { }
        }


        #endregion
    }
}
