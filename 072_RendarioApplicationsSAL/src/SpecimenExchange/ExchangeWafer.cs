/*
 * Wraps a wafer exchange object-model node and, at construction, builds five child objects under
 * it: a hint and four transfer actions for preparing and completing load and unload. Each child is
 * made through SalLogger.Create from a concrete type, the interface it is exposed as, and a path
 * made by appending a suffix to the object name. The transfer properties have private setters and
 * are assigned only in the constructor; the hint sits in a field behind a read-only property.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;


#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class ExchangeWafer :
		ObjectModelObject, IExchangeWafer
	{
		#region Member Variables

		private IHint hint;

		#endregion

		#region Construction / Destruction

		public ExchangeWafer(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			hint = Rendario.Applications.SAL.SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".ExchangeHint");
			PrepareForTransferLoad = Rendario.Applications.SAL.SalLogger.Create<PrepareForTransferLoad, IPrepareForTransferLoad>(sessionInfo, objectName + ".PrepareForTransferLoad");
			// The path suffixes spell "Unload" with a lowercase l while the properties spell
			// "UnLoad"; only the path strings decide which node each child addresses.
			PrepareForTransferUnLoad = Rendario.Applications.SAL.SalLogger.Create<PrepareForTransferUnLoad, IPrepareForTransferUnLoad>(sessionInfo, objectName + ".PrepareForTransferUnload");
			TransferCompleteLoad = Rendario.Applications.SAL.SalLogger.Create<TransferCompleteLoad, ITransferCompleteLoad>(sessionInfo, objectName + ".TransferCompleteLoad");
			TransferCompleteUnLoad = Rendario.Applications.SAL.SalLogger.Create<TransferCompleteUnLoad, ITransferCompleteUnLoad>(sessionInfo, objectName + ".TransferCompleteUnload");
		}

		#endregion

		#region IExchangeWafer Members

		public IPrepareForTransferLoad PrepareForTransferLoad { get; private set; }

		public IPrepareForTransferUnLoad PrepareForTransferUnLoad { get; private set; }

		public ITransferCompleteLoad TransferCompleteLoad { get; private set; }

		public ITransferCompleteUnLoad TransferCompleteUnLoad { get; private set; }

		public IHint Hint => hint;

		#endregion
	}
}
