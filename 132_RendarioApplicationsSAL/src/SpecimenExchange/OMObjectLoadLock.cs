/*
 * Drives the object-model load lock from the SAL side. Load, Unload and Determine act on actions
 * reached through GetOMObject on the load lock, while the clamp, lid, leveling and pumped
 * operations go through action fields held on this object. Every operation first throws a
 * not-available exception if the object is unavailable. The field-based ones then throw a
 * bad-state exception when their field is null, and most also when the action is not startable.
 * State changes reach listeners through the public changed delegate, which OnOnStateChanged raises
 * with the state reread from the object model.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument = Rendario.SharedObjects.SharedInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Gets and sets values on the Load Lock object in the Object Model. 
	/// Has no State Transition as it is implemented in the XT OM and 
	/// raises state changed events.
	/// </summary>

	internal class OMObjectLoadLock : ObjectModelObject
	{
		/// <summary>
		/// A public delegate field rather than an event, so any holder can assign or invoke it;
		/// null means no listener, which OnOnStateChanged tolerates.
		/// </summary>
		public EventHandler<global::Rendario.EventArgs<SdbLoadLockState>> changed;
		
		private IAction loadFromKeepPumpedAction;
		private IAction unloadAndKeepPumpedAction;
		private IAction loadlockClampAction;
		private IAction loadlockUnclampAction;
		private IAction loadlockOpenLidAction;
		private IAction loadlockCloseLidAction;
		private IAction loadlockDeflateLevelingAction;
		
		/// <summary>
		/// Text form of the object-model state; StateAsEnum reads the same value as
		/// SdbLoadLockState.
		/// </summary>
		public string State => this.GetOMObject<xTInstrument.ILoadLock>().State.ToString();
		
		public ISpecimenCarrierOnArmPresent specimenCarrierOnArmPresent
		{private set; get;}
	
		public ISpecimenCarrierOnStagePresent specimenCarrierOnStagePresent
		{private set; get;}	
	
		public void Load()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
			
			// Startability is read from the object-model Load action itself, so a false value
			// throws before Start is called.
			if (!this.GetOMObject<xTInstrument.ILoadLock>().Load.IsStartable)
				throw new SALSpecimenExchangeBadStateException("Load action is not startable"); 
			
			this.GetOMObject<xTInstrument.ILoadLock>().Load.Start();
		}
		
		public void Unload()
		{
			if (!IsAvailable)
					throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
			
			if (!this.GetOMObject<xTInstrument.ILoadLock>().Unload.IsStartable)
				throw new SALSpecimenExchangeBadStateException("Unload action is not startable"); 
			
			this.GetOMObject<xTInstrument.ILoadLock>().Unload.Start();
		}	
		
		public void Clamp()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			
			// A null action field is reported as unsupported in the platform version. It is
			// checked only after availability, so an unavailable load lock gives the not-available
			// exception first.
			if(this.loadlockClampAction==null)
				throw new SALSpecimenExchangeBadStateException("Clamp action is not supported in current platform version.");

			if (!this.loadlockClampAction.IsStartable)
				throw new SALSpecimenExchangeBadStateException("Clamp action is not startable"); 
			
			this.loadlockClampAction.Start();		   
		}
		
		public void Unclamp()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			
			if(this.loadlockUnclampAction==null)				
				throw new SALSpecimenExchangeBadStateException("Unclamp action is not supported in current platform version.");

			if (!this.loadlockUnclampAction.IsStartable)
				throw new SALSpecimenExchangeBadStateException("Unclamp action is not startable");
			
			this.loadlockUnclampAction.Start();		
		}
		
		public void OpenLid()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			
			if(this.loadlockOpenLidAction==null)				
				throw new SALSpecimenExchangeBadStateException("OpenLid action is not supported in current platform version.");

			if (!this.loadlockOpenLidAction.IsStartable)
				throw new SALSpecimenExchangeBadStateException("OpenLid action is not startable"); 
					
			this.loadlockOpenLidAction.Start();		   
		}
		
		public void CloseLid()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			
			if(this.loadlockCloseLidAction==null)				
				throw new SALSpecimenExchangeBadStateException("CloseLid action is not supported in current platform version.");

			if (!this.loadlockCloseLidAction.IsStartable)
				throw new SALSpecimenExchangeBadStateException("CloseLid action is not startable"); 
					
			this.loadlockCloseLidAction.Start();		   
		}
		
		public void DeflateLeveling()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot perform action.");
			
			if(this.loadlockDeflateLevelingAction==null)				
				throw new SALSpecimenExchangeBadStateException("DeflateLeveling action is not supported in current platform version.");

			if (!this.loadlockDeflateLevelingAction.IsStartable)
				throw new SALSpecimenExchangeBadStateException("DeflateLeveling action is not startable"); 
							
			this.loadlockDeflateLevelingAction.Start();		   
		}
		
		public void LoadFromPumped()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot Load from pumped.");
            
			if(this.loadFromKeepPumpedAction==null)				
				throw new SALSpecimenExchangeBadStateException("LoadFromPumped action is not supported in current platform version.");

            // Only availability and a non-null action are checked before Start.
            this.loadFromKeepPumpedAction.Start();					
		}
		
		public void UnloadAndKeepPumped()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available, cannot Unload and keep pumped.");
		
			if(this.unloadAndKeepPumpedAction==null)				
				throw new SALSpecimenExchangeBadStateException("UnloadKeepPumped action is not supported in current platform version.");

            this.unloadAndKeepPumpedAction.Start();	
		}

		public void Determine()
		{
			if (!IsAvailable)
				throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");

			// Determine is reached through the load lock's Recovery child in the object model, not
			// through a field.
			this.GetOMObject<xTInstrument.ILoadLock>().Recovery.Determine.Start();
		}

		private void OnOnStateChanged(xTInstrument.enLoadLockState state)
		{
			// The event carries StateAsEnum, reread from the object model, rather than the passed
			// state.
			this.changed?.Invoke(this, new global::Rendario.EventArgs<SdbLoadLockState>(this.StateAsEnum));
		}

		internal SdbLoadLockState StateAsEnum
		{
			get
			{
				// Returns the object-model State as SdbLoadLockState; because the property is
				// internal, only this assembly sees the enum form.
				return this.GetOMObject<xTInstrument.ILoadLock>().State;
			}
		}

        public ISdbLoadLockLidState LidState { get; private set; }

        public ISdbLoadLockLevelingDeflated IsLevelingDeflated { get; private set; }
    }
}
