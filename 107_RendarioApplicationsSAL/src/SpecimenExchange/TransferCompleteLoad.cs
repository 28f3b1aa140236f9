/*
 * Wraps the caller's delegate as the transfer-complete-load step, registered under that name and
 * startable as soon as it is built.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// TransferCompleteLoad
	/// </summary>
	public class TransferCompleteLoad : ActionWithHint, ITransferCompleteLoad
    {
		public TransferCompleteLoad(Action startNotification)
			: base(startNotification, "TransferCompleteLoad")
		{
			SetIsStartable(true);
		}
	}
}
