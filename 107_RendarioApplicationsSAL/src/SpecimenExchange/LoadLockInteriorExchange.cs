/*
 * Groups the four transfer steps and an initialize action of a loadlock exchange, each built
 * around a delegate supplied by the caller. The exterior variant uses the shared base unchanged.
 * The interior variant adds clamp Extend and Retract actions whose startability follows a shared
 * clamp-extended flag, so, as set here, one is enabled exactly when the other is not.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public class LoadLockInteriorExteriorExchange : IsAvailableWithHint
	{
		#region Fields

		private PrepareForTransferLoad pftl;
		private TransferCompleteLoad tcl;
		private PrepareForTransferUnLoad pftul;
		private TransferCompleteUnLoad tcul;
		private ActionDefault init;

		#endregion

		#region Constructor

		public LoadLockInteriorExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action tranferCompleteUnload, Action initialize)
		{
			pftl = new PrepareForTransferLoad(prepTransferLoad);
			tcl = new TransferCompleteLoad(transferCompleteLoad);
			pftul = new PrepareForTransferUnLoad(prepTransferUnload);
			tcul = new TransferCompleteUnLoad(tranferCompleteUnload);
			init = new ActionDefault(initialize);
			// Initialize starts out startable. The four transfer steps make themselves startable
			// in their own constructors.
			init.SetIsStartable(true);
		}

		#endregion

		#region Properties

		public IPrepareForTransferLoad PrepareForTransferLoad
		{
			get { return pftl; }
		}

		public IPrepareForTransferUnLoad PrepareForTransferUnLoad
		{
			get { return pftul; }
		}

		public ITransferCompleteLoad TransferCompleteLoad
		{
			get { return tcl; }
		}

		public ITransferCompleteUnLoad TransferCompleteUnLoad
		{
			get { return tcul; }
		}

		public IAction Initialize
		{
			get { return init; }
		}

		#endregion
	}

	public class LoadLockExteriorExchange : LoadLockInteriorExteriorExchange, IExteriorExchangeWafer
     {
		public LoadLockExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action tranferCompleteUnload, Action initialize)
			: base(prepTransferLoad, transferCompleteLoad, prepTransferUnload, tranferCompleteUnload, initialize)
		{
		}
	}

	public class LoadLockInteriorExchange : LoadLockInteriorExteriorExchange, IInteriorExchangeWafer, IWaferClamp
	{
		#region Fields

		private ActionDefault extend;
		private ActionDefault retract;
		private ObjectModelParameterBoolean isClampArmExtended;
		#endregion

		#region Constructor

		public LoadLockInteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action tranferCompleteUnload, Action initialize, Action extendClamp, Action retractClamp, ObjectModelParameterBoolean isClampArmExtended)
			: base(prepTransferLoad, transferCompleteLoad, prepTransferUnload, tranferCompleteUnload, initialize)
		{
			this.isClampArmExtended = isClampArmExtended;
			// Extend and retract are set startable by hand from the current clamp state before
			// subscribing.
			extend = new ActionDefault(extendClamp);
			extend.SetIsStartable(!this.isClampArmExtended.ActualValue);
			retract = new ActionDefault(retractClamp);
			retract.SetIsStartable(this.isClampArmExtended.ActualValue);
			isClampArmExtended.ActualValueChanged += ClampArmExtendedActualValueChanged;
		}

		private void ClampArmExtendedActualValueChanged(object sender, EventArgs<bool> e)
		{
			// Example: when the flag becomes true, Extend is disabled and Retract enabled; when it
			// becomes false, the reverse.
			extend.SetIsStartable(!e.Data);
			retract.SetIsStartable(e.Data);
		}

		#endregion

		#region Properties
		public IAction Extend
		{
			get { return extend; }
		}

		public IAction Retract
		{
			get { return retract; }
		}

		/// <summary>
		/// Returns the same flag object passed to the constructor, so writes made by the owner show
		/// up here.
		/// </summary>
		public IActualValue<bool> IsExtended
		{
			get { return isClampArmExtended; }
		}
		#endregion
	}
}
