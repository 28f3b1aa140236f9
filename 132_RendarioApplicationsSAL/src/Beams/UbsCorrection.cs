namespace Rendario.Applications.SAL.Beams
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;

    /// <summary>
    /// Represents the UbsCorrection subordinate of the beam.
    /// </summary>
    public class UbsCorrection : IUbsCorrection
    {
        #region Fields

        /// <summary>
        /// The message to provide to exceptions.
        /// </summary>
        private const string NotSupportedMessage = "This is not supported on this version of xT.";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UbsCorrection"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information while constructor.</param>
        /// <param name="ubsCorrectionObjectName">Name of the UBS correction object.</param>
        public UbsCorrection(ISessionInformation sessionInfo, string ubsCorrectionObjectName)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether DCS is enabled.
        /// </summary>
        /// <value>Value indicating if the DCS is enabled.</value>
        /// <exception cref="NotSupportedException">Always.</exception>
        public bool Enabled
        {
            get
            {
                // Every member of this class throws, so callers must check IsAvailable first.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Enabling or disabling is refused; nothing is stored.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the correction update period.
        /// </summary>
        /// <value>The correction update period.</value>
        /// <exception cref="NotSupportedException">Always.</exception>
        public Time UpdatePeriod
        {
            get
            {
                // The update period is not kept; reading it throws.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the update period throws, whatever the value.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the X correction scaler - amplitude of x correction.
        /// </summary>
        /// <value>The X correction scaler.</value>
        public double XCorrectionScalar
        {
            get
            {
                // Each X and Y scalar, offset and phase below throws on both read and write.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // The value given is ignored because the setter throws before using it.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the X correction offset.
        /// </summary>
        /// <value>The X correction offset.</value>
        public double XCorrectionOffset
        {
            get
            {
                // Reading the X offset throws in the same way.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the X offset throws in the same way.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the X correction phase.
        /// </summary>
        /// <value>The X correction phase.</value>
        public double XCorrectionPhase
        {
            get
            {
                // Reading the X phase throws in the same way.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the X phase throws in the same way.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the Y correction scaler - amplitude of y correction.
        /// </summary>
        /// <value>The Y correction scaler.</value>
        public double YCorrectionScalar
        {
            get
            {
                // The Y members below behave exactly like the X members above.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the Y scalar throws, whatever the value.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the Y correction offset.
        /// </summary>
        /// <value>The Y correction offset.</value>
        public double YCorrectionOffset
        {
            get
            {
                // Reading the Y offset throws.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the Y offset throws.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the Y correction phase.
        /// </summary>
        /// <value>The Y correction phase.</value>
        public double YCorrectionPhase
        {
            get
            {
                // Reading the Y phase throws.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }

            set
            {
                // Setting the Y phase throws.
                throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets correction table.
        /// </summary>
        /// <returns>read-only properties</returns>
        public DCSCorrectionTable GetCorrectionTable()
        {
            // No table is ever returned; the call always throws.
            throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
        }

        /// <summary>
        /// Sets correction table.
        /// </summary>
        /// <param name="xCorrections">Array of X correction values.</param>
        /// <param name="yCorrections">Array of Y correction values.</param>
        /// <param name="xCorrectionPeriods">Array of X correction period values.</param>
        /// <param name="yCorrectionPeriods">Array of Y correction period values.</param>
        public void SetCorrectionTable(
            double[] xCorrections, 
            double[] yCorrections, 
            double[] xCorrectionPeriods, 
            double[] yCorrectionPeriods)
        {
            // The arrays are not checked or stored; the call throws whatever their length, even
            // when they are null.
            throw new NotSupportedException(UbsCorrection.NotSupportedMessage);
        }
        #endregion Properties

        #region IIsAvailable members.

        /// <summary>
        /// Gets a value indicating whether the feature is available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public bool IsAvailable
        {
            // This is always false, which tells callers that every other member will throw.
            get { return false; }
        }
        #endregion
    }
}
