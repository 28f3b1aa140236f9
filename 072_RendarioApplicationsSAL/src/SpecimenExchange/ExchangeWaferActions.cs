/*
 * Defines the four action types that ExchangeWafer builds for its transfer steps. Each one only
 * passes the session and object name to ObjectModelAction and adds its own interface, so starting,
 * availability and startability all come from the base class.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Gui.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;
using Rendario.XT.Instrument.gen;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public class PrepareForTransferLoad : ObjectModelAction, IPrepareForTransferLoad
	{
		public PrepareForTransferLoad(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{

		}


	};
	public class PrepareForTransferUnLoad : ObjectModelAction, IPrepareForTransferUnLoad
	{
		public PrepareForTransferUnLoad(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{

		}


	};
	public class TransferCompleteLoad : ObjectModelAction, ITransferCompleteLoad 
	{
		public TransferCompleteLoad(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{

		}


	};
	public class TransferCompleteUnLoad : ObjectModelAction, ITransferCompleteUnLoad
	{
		public TransferCompleteUnLoad(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{

		}


	};

}
