/*
 * Wraps the generated object-model load lock and turns calls such as Load, Unload, Clamp, OpenLid
 * and Determine into starts of the matching actions. Each call is guarded by checks that throw SAL
 * specimen-exchange exceptions. Load, Unload and Determine reach their actions through the
 * ILoadLock object fetched on each call. The other operations use IAction fields that may be null,
 * and a null field is reported as unsupported. State is readable as text or internally as
 * SdbLoadLockState, and OnOnStateChanged forwards changes through the changed delegate.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// SAL wrapper for generated RENDARIO XT LoadLock
    /// </summary>
    internal class OMObjectLoadLock : ObjectModelObject
    {
        /// <summary>
        /// This is a public delegate field, not an event, so any holder can replace or invoke it.
        /// OnOnStateChanged calls it only when it is non-null.
        /// </summary>
        public EventHandler<EventArgs<SdbLoadLockState>> changed;

        /// <summary>
        /// Gives the text form of the same object-model State that StateAsEnum returns.
        /// </summary>
        public string State => GetOMObject<ILoadLock>().State.ToString();

        /// <summary>
        /// When one of these fields is null, the matching method throws
        /// SALSpecimenExchangeBadStateException with a "not supported in current platform version"
        /// message instead of starting anything.
        /// </summary>
        IAction loadFromKeepPumpedAction;
        IAction unloadAndKeepPumpedAction;
        IAction loadlockClampAction;
        IAction loadlockUnclampAction;
        IAction loadlockOpenLidAction;
        IAction loadlockCloseLidAction;
        IAction loadlockDeflateLevelingAction;

        /// <summary>
        /// Through the private setters, only this class can assign these carrier-presence wrappers.
        /// </summary>
        public ISpecimenCarrierOnArmPresent specimenCarrierOnArmPresent { get; private set; }
        public ISpecimenCarrierOnStagePresent specimenCarrierOnStagePresent { get; private set; }

        /// <summary>
        /// Start RENDARIO XT load LoadLock Action
        /// </summary>
        public void Load()
        {
            // Availability is checked before startability, so an unavailable load lock always
            // yields SALSpecimenExchangeNotAvailableException.
            if (IsAvailable)
            {
                if (GetOMObject<ILoadLock>().Load.IsStartable)
                {
                    GetOMObject<ILoadLock>().Load.Start();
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

        /// <summary>
        /// Start RENDARIO XT unload LoadLock Action
        /// </summary>
        public void Unload()
        {
            // Mirrors Load for the Unload action, with the same guard order and exceptions.
            if (IsAvailable)
            {
                if (GetOMObject<ILoadLock>().Unload.IsStartable)
                {
                    GetOMObject<ILoadLock>().Unload.Start();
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
        /// Three guards run in order: the load lock must be available, the clamp action must exist,
        /// and it must report IsStartable. The last two both throw
        /// SALSpecimenExchangeBadStateException, told apart only by message.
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
        /// <summary>
        /// Uses the same three guards as Clamp, applied to the unclamp action.
        /// </summary>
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
        /// <summary>
        /// Uses the same three guards as Clamp, applied to the open-lid action.
        /// </summary>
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
        /// <summary>
        /// Uses the same three guards as Clamp, applied to the close-lid action.
        /// </summary>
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
        /// <summary>
        /// Uses the same three guards as Clamp, applied to the deflate-leveling action.
        /// </summary>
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
        /// Checks availability and presence but not IsStartable, so what happens when a
        /// non-startable action is started depends on IAction.Start.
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
        /// <summary>
        /// Uses the same two guards as LoadFromPumped, applied to the unload-and-keep-pumped
        /// action.
        /// </summary>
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
        /// Start the RENDARIO XT Load Lock recovery determine action.
        /// </summary>
        public void Determine()
        {
            // Only availability is checked, and the recovery Determine action is started without
            // an IsStartable test.
            if (IsAvailable)
            {
                GetOMObject<ILoadLock>().Recovery.Determine.Start();
            }
            else
            {
                throw new SALSpecimenExchangeNotAvailableException("No LoadLock available.");
            }
        }
        /// <summary>
        /// The state argument is not used. The event carries StateAsEnum, read again from the
        /// object model when this runs.
        /// </summary>
        private void OnOnStateChanged(enLoadLockState state)
                => changed?.Invoke(this, new EventArgs<SdbLoadLockState>(StateAsEnum));
        /// <summary>
        /// Reads State from the generated ILoadLock on each access, so callers get the current
        /// object-model value.
        /// </summary>
        internal SdbLoadLockState StateAsEnum => GetOMObject<ILoadLock>().State;

        /// <summary>
        /// Through the private setters, only this class can assign the lid-state and leveling
        /// wrappers.
        /// </summary>
        public ISdbLoadLockLidState LidState { get; private set; }
        public ISdbLoadLockLevelingDeflated IsLevelingDeflated { get; private set; }
    }

}
