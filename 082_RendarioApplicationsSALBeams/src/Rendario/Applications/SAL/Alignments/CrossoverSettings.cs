namespace Rendario.Applications.SAL.Alignments
{
    using System;
    using System.Runtime.InteropServices;

    using Rendario.Common.Quantities;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.SharedDataTypes;
    
    /// <summary>
    /// Represents crossover settings.
    /// </summary>
    internal class CrossoverSettings : 
        ObjectModelObject, 
        Rendario.Applications.SAL.Imaging.ICrossoverSettings
    {
        /// <summary>
        /// A constructor for initializing a new instance of the <see cref="CrossoverSettings"/> class.
        /// </summary>
        /// <param name="sessionInfo">The shared session information.</param>
        /// <param name="objectName">The name of the object in the object model.</param>
        public CrossoverSettings(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Gets or sets the crossover scan dwell.
        /// </summary>
        /// <exception cref="SALException">The crossover scan dwell cannot be obtained.</exception>
        public double Dwell
        {
            get
            {
                double value;
                try
                {
                    // The COM call returns the dwell through an out parameter. The value is only
                    // returned after the call succeeds.
                    this.GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().GetDwell(out value);
                }
                catch (COMException ex)
                {
                    // Only the message text is kept. The COM exception is not attached as inner,
                    // so its HRESULT and stack are lost.
                    throw new SALException(
                            "Cannot get Crossover Settings Dwell. Exception:" + ex.Message);
                }

                return value;
            }

            set
            {
                try
                {
                    this.GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().SetDwell(value);
                }
                catch (COMException ex)
                {
                    throw new SALException("Cannot set Crossover Settings Dwell. Exception:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Gets or sets of the crossover scan resolution.
        /// </summary>
        /// <exception cref="SALException">The crossover scan resolution cannot be obtained.</exception>
        public CrossoverScanResolution Resolution
        {
            get
            {
                try
                {
                    int width;
                    int height;
                    int depth;

                    // Width, height and depth come back as three out values and are packed into
                    // one CrossoverScanResolution.
                    this.GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().GetResolution(out width, out height, out depth);

                    return new CrossoverScanResolution(width, height, depth);
                }
                catch (COMException ex)
                {
                    throw new SALException("Cannot get Crossover Settings Resolution. Exception:" + ex.Message);
                }
            }

            set
            {
                try
                {
                    // The resolution is sent as three separate ints. A failure leaves what the
                    // instrument holds up to the COM side.
                    this.GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().SetResolution(value.Width, value.Height, value.Depth);
                }
                catch (COMException ex)
                {
                    throw new SALException("Cannot set Crossover Settings Resolution. Exception:" + ex.Message);
                }
            }
        }
    }
}
