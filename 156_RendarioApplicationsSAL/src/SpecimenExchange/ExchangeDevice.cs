using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The Exchange Device wrapper - represents an exchange device used to load, unload or exchange a specimen.
    /// </summary>
    internal class ExchangeDevice : ObjectModelObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDevice"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public ExchangeDevice(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // nothing else to do.
        }

        #region Properties

        /// <summary>
        /// Gets the function name.
        /// </summary>
        public string Name
        {
            get
            {
                // Fetches the object model device on every read, so Name always reflects the
                // current object rather than a cached value.
                return this.GetOMObject<Rendario.XT.Instrument.gen.IExchangeDevice>().GetName();
            }
        }

        /// <summary>
        /// Gets the state of the external device. 
        /// </summary>
        public ExchangeDeviceState State
        {
            get
            {
                // Returns the object model ExchangeDeviceState directly with no mapping into a
                // service enum, so callers see the raw object model values.
                return this.GetOMObject<Rendario.XT.Instrument.gen.IExchangeDevice>().GetState();
            }
        }

        #endregion
    }
}
