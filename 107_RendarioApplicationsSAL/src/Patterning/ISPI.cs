using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// On/off control of iSPI
    /// </summary>
    class ISPI : ObjectModelObject, IISPI
    {
        /// <summary>
        /// Initializes a new instance of the ISPI class.
        /// </summary>
        /// <param name="session">The session.</param>
        public ISPI(ISessionInformation session)
            : base(session, "Instrument.Patterning.InterlacedSPIMode.Control")
        {
        }

        /// <summary>
        /// Held only in memory in offline mode; nothing is sent to the instrument.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Gets or sets a value indicating whether ispi is on.
        /// </summary>
        /// <value><c>true</c> if [ispi is on]; otherwise, <c>false</c>.</value>
        /// <exception cref="SALPatterningException">
        /// Cannot set iSPI on/off status value
        /// or
        /// Cannot get iSPI on/off status value
        /// </exception>
        public bool IsEnabled
        {
            get
            {
                try
                {
                    return this.isEnabled;
                }
                catch (System.Exception e)
                {
                    throw new SALPatterningException("Cannot get iSPI on/off status value", e);
                }
            }
            set
            {
                // IsAvailable comes from the base object. When it is false, every write throws,
                // even a write of the current value.
                if (this.IsAvailable)
                {
                    try
                    {
                        this.isEnabled = value;
                    }
                    catch (System.Exception e)
                    {
                        throw new SALPatterningException("Cannot set iSPI on/off status value", e);
                    }
                }
                else
                {
                    throw new SALPatterningException("Cannot set iSPI on/off status value");
                }
            }
        }
    }
}
