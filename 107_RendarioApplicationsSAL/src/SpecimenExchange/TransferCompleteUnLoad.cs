/*
 * Wraps the caller's delegate as the transfer-complete-unload step, registered under that name and
 * startable as soon as it is built.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// TransferCompleteUnLoad
	/// </summary>
	public class TransferCompleteUnLoad : ActionWithHint, ITransferCompleteUnLoad
    {
		public TransferCompleteUnLoad(Action startNotification)
			: base(startNotification, "TransferCompleteUnLoad")
		{
			SetIsStartable(true);
		}
	}
}
