/*
 * Extends the wafer exchange device with an initialize action for the exterior exchange system,
 * bound under the same object name as the inherited actions.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// This class represents the Exterior Exchange system.
    /// </summary>
    internal class ExteriorExchangeWafer : ExchangeWafer, IExteriorExchangeWafer
    {
        private readonly ObjectModelAction omInitialize;

        public ExteriorExchangeWafer(ISessionInformation sessionInfo,
            string objectName) : base(sessionInfo, objectName)
        {
            // This action is built directly with new, while the inherited members go through
            // SalLogger.Create.
            this.omInitialize = new ObjectModelAction(sessionInfo,
                                                      objectName +
                                                      ".InitializeExteriorExchangeSystem");
        }

        public IAction Initialize
        {
            get
            {
                return this.omInitialize;
            }
        }
    }
}
