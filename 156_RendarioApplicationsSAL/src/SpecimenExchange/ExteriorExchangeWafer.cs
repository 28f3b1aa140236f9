using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{

    /// <summary>
    /// Implements the exchange <see cref="IExteriorExchangeWafer" />
    /// </summary>
    internal class ExteriorExchangeWafer : ExchangeWafer, IExteriorExchangeWafer
    {
        /// <summary>
        /// Built directly, not through SalLogger.Create as the inherited actions are.
        /// </summary>
        private readonly ObjectModelAction omInitialize;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExteriorExchangeWafer"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session Information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public ExteriorExchangeWafer(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Bound to the child object "InitializeExteriorExchangeSystem" beneath this wafer's
            // object model name.
            this.omInitialize = new ObjectModelAction(sessionInfo, objectName + ".InitializeExteriorExchangeSystem");
        }

        /// <summary>
        /// Gets action which consists of initial setting of the Exchange device.
        /// </summary>
        public IAction Initialize
        {
            get
            {
                return this.omInitialize;
            }
        }
    }
}
