/*
 * Wraps the caller's delegate as the prepare-for-transfer-load step, registered under that name
 * and startable as soon as it is built.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Prepare for TransferLoad
	/// </summary>
	public class PrepareForTransferLoad : ActionWithHint, IPrepareForTransferLoad
    {
		public PrepareForTransferLoad(Action startNotification)
			: base(startNotification, "PrepareForTransferLoad")
		{
			SetIsStartable(true);
		}
	}
}
