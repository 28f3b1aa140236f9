/*
 * Extends ExchangeWafer with a single initialize action exposed as Initialize. The base
 * constructor runs first, so the inherited hint and transfer actions exist before this action is
 * created.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class ExteriorExchangeWafer :
		ExchangeWafer, IExteriorExchangeWafer
	{
		#region Member Variables

		private readonly ObjectModelAction omInitialize;
		#endregion

		#region Construction and Destruction

		public ExteriorExchangeWafer(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// The path is the wafer's own object name plus a fixed suffix, so each instance
			// initializes the node under its own name.
			omInitialize = new ObjectModelAction(sessionInfo, objectName + ".InitializeExteriorExchangeSystem");
		}
		#endregion

		#region IExteriorExchangeWafer Members

		public IAction Initialize => omInitialize;


		#endregion

	}
}
