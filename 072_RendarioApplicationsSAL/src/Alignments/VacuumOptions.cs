/*
 * Exposes continuous pumping as an on/off switch driven by two vacuum buffer actions at fixed
 * object-model names. The state is not read directly; it is inferred from which of the two actions
 * is currently startable. Enable and Disable take a lock, wait briefly for either action to become
 * startable, run the opposite action, and then poll until the subsystem settles. StateChanged is
 * raised from the IsStartableChanged notifications of either action, compared against a cached
 * value.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Patterning;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class VacuumAlignments
        : IVacuumAlignments
    {
        ISessionInformation sessionInfo;
        string objectName;
        IContinuousPumping continuousPumping;

        public VacuumAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
            // The option name gets a suffix, so "Vacuum" becomes "Vacuum.ContinuousPumping", but
            // the two actions it drives use their own fixed names.
            continuousPumping = new ContinuousPumpingOption(sessionInfo, objectName + ".ContinuousPumping");
        }

        public IContinuousPumping ContinuousPumping
        {
            get
            {
                return continuousPumping;
            }
        }
    }

    public class ContinuousPumpingOption
        : ObjectModelObject, IContinuousPumping
    {
        const string disableObjectModelName = "Instrument.Alignments.Vacuum.Buffer.DisableCycle";
        const string enableObjectModelName = "Instrument.Alignments.Vacuum.Buffer.EnableCycle";
        private ObjectModelAction disableBufferCycle;
        private ObjectModelAction enableBufferCycle;

        object mylock = new object();

        /// <summary>
        /// Last reported IsActive; CheckEventualChangeOfState compares against it, so StateChanged
        /// fires only on a real change.
        /// </summary>
        bool cached_state_isactive;

        public ContinuousPumpingOption(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            disableBufferCycle = new ObjectModelAction(sessionInfo, disableObjectModelName);
            enableBufferCycle = new ObjectModelAction(sessionInfo, enableObjectModelName);
            // Kept as the value when the feature is unavailable, because InitState then returns
            // before reading IsActive or subscribing, and StateChanged never fires.
            cached_state_isactive = true;
            InitState();
        }

        void InitState()
        {
            if (!IsAvailable)
                return;
            cached_state_isactive = IsActive;
            disableBufferCycle.IsStartableChanged += CheckEventualChangeOfState;
            enableBufferCycle.IsStartableChanged += CheckEventualChangeOfState;
        }

        /// <summary>
        /// Skips notifications while neither action is startable: IsActive would return false
        /// during that busy phase, so without this guard a transient busy period would be reported
        /// as a change to inactive.
        /// </summary>
        void CheckEventualChangeOfState(object sender, Rendario.EventArgs<bool> e)
        {
            if (!disableBufferCycle.IsStartable && !enableBufferCycle.IsStartable)
                return;
            bool newvalue = IsActive;
            if (newvalue != cached_state_isactive)
            {
                cached_state_isactive = newvalue;
                if (StateChanged != null)
                    StateChanged(this, new EventArgs<bool>(newvalue));
            }
        }

        /// <summary>
        /// Returns true on timeout and false as soon as either action is startable. The counter
        /// starts at 1 and grows after each one-second sleep, so with timeout_s = 3 there are three
        /// sleeps before the counter reaches 4 and true is returned.
        /// </summary>
        bool WaitForOneActionStartable(int timeout_s)
        {
            int timeout = 1;
            while (!disableBufferCycle.IsStartable && !enableBufferCycle.IsStartable)
            {
                if (timeout > timeout_s)
                {
                        // time is over;
                        return true;
                }
                Sleeping.Sleep(1000);  //s
                timeout++;
            }
            return false;
        }

        void WaitForBusy()
        {
            while (disableBufferCycle.IsStartable || enableBufferCycle.IsStartable)
            {
                Sleeping.Sleep(1000);  //s
            }
        }

        /// <summary>
        /// Blocks while the executed action is still startable; it returns once the subsystem is
        /// busy or the cycle has already completed.
        /// </summary>
        void WaitWhileStartable(ObjectModelAction executed)
        {
            while (executed.IsStartable)
            {
                Sleeping.Sleep(1000);  //s
            }
        }

        void ThrowIfNotAvailable()
        {
            if (!IsAvailable)
            {
                throw new SALException("ContinuousPumping feature is not available on this tool");
            }
        }

        void ThrowCannonControlContinuousPumping()
        {
            throw new SALException("Cannot control ContinuousPumping. Vacuum subsystem is probably busy.");
        }


        public event EventHandler<EventArgs<bool>> StateChanged;

        /// <summary>
        /// Enabling runs the disable-cycle action. The lock serialises Enable and Disable on this
        /// instance. If only the enable-cycle action is startable, pumping already reads as active
        /// and nothing is executed.
        /// </summary>
        public void Enable()
        {
            ThrowIfNotAvailable();
            lock(mylock)
            {
                bool noCycleInProgress;
                noCycleInProgress = WaitForOneActionStartable(3);  //3 seconds
                if (noCycleInProgress)
                {
                    ThrowCannonControlContinuousPumping();
                }


                // After executing, this waits until the action is no longer startable, then up to
                // 20 s for either action to return; the result of that second wait is ignored.
                if (disableBufferCycle.IsStartable)
                {
                    try
                    {
                        disableBufferCycle.Execute();
                        //don't know why, but the vacuum system blocks EnableCycle for a short while after disabling one
                        WaitWhileStartable(disableBufferCycle);
                        WaitForOneActionStartable(20); 
                    }
                    catch (Exception e)
                    {
                        throw new SALException("Cannot Enable ContinuousPumping", e);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of Enable with the opposite action. In both methods the busy timeout throws
        /// before the try block, so that exception is not wrapped.
        /// </summary>
        public void Disable()
        {
            ThrowIfNotAvailable();
            lock(mylock)
            {
                bool noCycleInProgress;
                noCycleInProgress = WaitForOneActionStartable(3);  //3 seconds
                if (noCycleInProgress)
                {
                    ThrowCannonControlContinuousPumping();
                }

                if (enableBufferCycle.IsStartable)
                {
                    try
                    {
                        enableBufferCycle.Execute();
                        WaitWhileStartable(enableBufferCycle);
                        WaitForOneActionStartable(20); 
                    }
                    catch (Exception e)
                    {
                        throw new SALException("Cannot Disable ContinuousPumping", e);
                    }
                }

            }
        }

        /// <summary>
        /// A startable enable-cycle action reads as active. This check comes first, so the result
        /// is true when both actions are startable; when neither is startable, the code falls
        /// through to false.
        /// </summary>
        public bool IsActive
        {
            get
            {
                ThrowIfNotAvailable();
                if (enableBufferCycle.IsStartable)
                    return true;
                if (disableBufferCycle.IsStartable)
                    return false;
                                        //unknown state, for the moment I don't know any other alternative
                return false;
            }
        }

        /// <summary>
        /// Requires both actions, and IsActive, Enable and Disable throw SALException through
        /// ThrowIfNotAvailable when either is missing.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                if (disableBufferCycle.IsAvailable && enableBufferCycle.IsAvailable)
                    return true;
                return false;
            }
        }
    }
}
