/*
 * Wraps the caller's delegate as the prepare-for-transfer-unload step, registered under that name
 * and startable as soon as it is built.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Prepare for TransferUnLoad
	/// </summary>
	public class PrepareForTransferUnLoad : ActionWithHint, IPrepareForTransferUnLoad
    {
		public PrepareForTransferUnLoad(Action startNotification)
			: base(startNotification, "PrepareForTransferUnLoad")
		{
			SetIsStartable(true);
		}
	}
}
