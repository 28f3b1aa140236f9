/*
 * Wraps the load-lock object-model node. Load, Unload and Determine start the object-model
 * ILoadLock actions directly with a commit call. Clamp, Unclamp, OpenLid, CloseLid and
 * DeflateLeveling go through optional action fields: each method throws
 * SALSpecimenExchangeNotAvailableException when the load lock is unavailable, then
 * SALSpecimenExchangeBadStateException when its field is null ("not supported") or its action is
 * not startable. LoadFromPumped and UnloadAndKeepPumped check only availability and null, not
 * startability. State changes reach subscribers of the public changed delegate through
 * OnOnStateChanged.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal partial class OMObjectLoadLock :
		ObjectModelObject
	{
		#region Delegates

		/// <summary>
		/// Public delegate field rather than an event, so any caller can assign or invoke it
		/// directly; OnOnStateChanged invokes it when it is not null.
		/// </summary>
		public EventHandler<EventArgs<SdbLoadLockState>> changed;

		#endregion

		#region Member Variables

		/// <summary>
		/// Optional actions used by LoadFromPumped and UnloadAndKeepPumped. When one is null, the
		/// matching method throws a "not supported" bad-state exception.
		/// </summary>
		private Rendario.Applications.SAL.IAction loadFromKeepPumpedAction;
		private Rendario.Applications.SAL.IAction unloadAndKeepPumpedAction;

		/// <summary>
		/// Optional actions behind Clamp, Unclamp, OpenLid, CloseLid and DeflateLeveling. A null
		/// field means the action is reported as unsupported.
		/// </summary>
		private Rendario.Applications.SAL.IAction loadlockClampAction;
		private Rendario.Applications.SAL.IAction loadlockUnclampAction;
		private Rendario.Applications.SAL.IAction loadlockOpenLidAction;
		private Rendario.Applications.SAL.IAction loadlockCloseLidAction;
		private Rendario.Applications.SAL.IAction loadlockDeflateLevelingAction;


		#endregion

		#region IOMObjectLoadLock Members

		/// <summary>
		/// Gives the name of the object-model state enum value as a string, which differs from the
		/// numeric mapping used by StateAsEnum.
		/// </summary>
		public string State => GetOMObject<ILoadLock>().State.ToString();


		public ISpecimenCarrierOnArmPresent specimenCarrierOnArmPresent { get; private set; }
		public ISpecimenCarrierOnStagePresent specimenCarrierOnStagePresent { get; private set; }

		/// <summary>
		/// Fetches the object-model load lock again for the startability check and for the start.
		/// Failing the checks throws instead of returning a status.
		/// </summary>
		public void Load()
		{
			if (IsAvailable)
			{
				if (GetOMObject<ILoadLock>().Load.IsStartable)
				{
					GetOMObject<ILoadLock>().Load.Start(enCallType.ct_Commit);
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Load action is not startable");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
			}
		}

		public void Unload()
		{
			if (IsAvailable)
			{
				if (GetOMObject<ILoadLock>().Unload.IsStartable)
				{
					GetOMObject<ILoadLock>().Unload.Start(enCallType.ct_Commit);
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Unload action is not startable");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
			}
		}

		/// <summary>
		/// The guards are checked in order: availability first, then whether the action exists,
		/// then whether it is startable. So an unavailable load lock reports NotAvailable even when
		/// the action is also missing.
		/// </summary>
		public void Clamp()
		{
			if (IsAvailable)
			{
				if (loadlockClampAction != null)
				{
					if (loadlockClampAction.IsStartable)
					{
						loadlockClampAction.Start();
					}
					else
					{
						throw new SALSpecimenExchangeBadStateException("Clamp action is not startable");
					}
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Clamp action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			}
		}

		public void Unclamp()
		{
			if (IsAvailable)
			{
				if (loadlockUnclampAction != null)
				{
					if (loadlockUnclampAction.IsStartable)
					{
						loadlockUnclampAction.Start();
					}
					else
					{
						throw new SALSpecimenExchangeBadStateException("Unclamp action is not startable");
					}
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("Unclamp action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			}
		}

		public void OpenLid()
		{
			if (IsAvailable)
			{
				if (loadlockOpenLidAction != null)
				{
					if (loadlockOpenLidAction.IsStartable)
					{
						loadlockOpenLidAction.Start();
					}
					else
					{
						throw new SALSpecimenExchangeBadStateException("OpenLid action is not startable");
					}
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("OpenLid action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			}
		}

		public void CloseLid()
		{
			if (IsAvailable)
			{
				if (loadlockCloseLidAction != null)
				{
					if (loadlockCloseLidAction.IsStartable)
					{
						loadlockCloseLidAction.Start();
					}
					else
					{
						throw new SALSpecimenExchangeBadStateException("CloseLid action is not startable");
					}
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("CloseLid action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			}
		}

		public void DeflateLeveling()
		{
			if (IsAvailable)
			{
				if (loadlockDeflateLevelingAction != null)
				{
					if (loadlockDeflateLevelingAction.IsStartable)
					{
						loadlockDeflateLevelingAction.Start();
					}
					else
					{
						throw new SALSpecimenExchangeBadStateException("DeflateLeveling action is not startable");
					}
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("DeflateLeveling action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			}
		}

		/// <summary>
		/// Unlike Clamp and the other lid actions, this does not test IsStartable before calling
		/// Start.
		/// </summary>
		public void LoadFromPumped()
		{
			if (IsAvailable)
			{
				if (loadFromKeepPumpedAction != null)
				{
					loadFromKeepPumpedAction.Start();
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("LoadFromPumped action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot Load from pumped.");
			}
		}

		public void UnloadAndKeepPumped()
		{
			if (IsAvailable)
			{
				if (unloadAndKeepPumpedAction != null)
				{
					unloadAndKeepPumpedAction.Start();
				}
				else
				{
					throw new SALSpecimenExchangeBadStateException("UnloadKeepPumped action is not supported in current platform version.");
				}
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot Unload and keep pumped.");
			}
		}

		/// <summary>
		/// Starts the object-model Recovery.Determine action with a commit call after checking only
		/// availability.
		/// </summary>
		public void Determine()
		{
			if (IsAvailable)
			{
				GetOMObject<ILoadLock>().Recovery.Determine.Start(enCallType.ct_Commit);
			}
			else
			{
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
			}
		}

		/// <summary>
		/// The state argument is ignored; StateAsEnum reads the state again from the object model
		/// when the event is raised.
		/// </summary>
		private void OnOnStateChanged(enLoadLockState state)
		{
			if (changed != null)
			{
				changed(this, new EventArgs<SdbLoadLockState>(StateAsEnum));
			}
		}

		/// <summary>
		/// The enum cast keeps the underlying number, so each object-model state maps to the
		/// SdbLoadLockState member with the same numeric value.
		/// </summary>
		internal SdbLoadLockState StateAsEnum => (SdbLoadLockState)GetOMObject<ILoadLock>().State;
    #endregion

		public ISdbLoadLockLidState LidState { get; private set; }
		public ISdbLoadLockLevelingDeflated IsLevelingDeflated { get; private set; }
	}
}
