/*
 * Adapts the platform's vacuum mode object to the SAL VacuumMode type, translating enum values in
 * both directions and turning platform COM errors into SAL vacuum exceptions. Reads go straight to
 * the object-model object cast to xTInstrument.IVacuumMode. Writes pass through SetVacuumMode,
 * which checks support, membership and controllability before it sends the target. If the platform
 * reports that the normal call is not implemented, the TargetValue setter retries as a simulated
 * call and polls ActualValue until it matches or a minute of polling runs out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectChamberVacuumMode : ObjectModelObject, IVacuumMode
    {
        public OMObjectChamberVacuumMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #region IWritableTargetValue<VacuumMode> Members
        /// <summary>
        /// Get/Set for TargetValue obective.
        /// Illegal value will throw an SALVacuumException
        /// This set will sincornously wait for the set to return.
        /// </summary>
        public VacuumMode TargetValue
        {
            get
            {
                return xTtoSALVacuumModeHelper(((xTInstrument.IVacuumMode)this.OMObject).TargetValue);
            }
            set
            {
                try
                {
                    // A normal call is tried first. Only SALVacuumModeNotImplementedException,
                    // raised by HandleVacuumModeError for one platform error code, leads to the
                    // simulated path; every other SALVacuumException reaches the caller.
                    SetVacuumMode(value, enCallType.Normal);
                }
                catch (SALVacuumModeNotImplementedException)
                {
                    SimulateSetVacuumMode(value);
                }
            }
        }

        /// <summary>
        /// Get only property, returns the ActualValue for the vacuum mode.
        /// </summary>
        public VacuumMode ActualValue
        {
            get
            {
                // Value is the platform's current mode, as opposed to its TargetValue; a platform
                // mode with no SAL counterpart throws in the helper.
                return xTtoSALVacuumModeHelper(((xTInstrument.IVacuumMode)this.OMObject).Value);
            }
        }

        public bool IsControllable
        {
            get
            {
                return ((xTInstrument.IVacuumMode)this.OMObject).IsControllable;
            }
        }

        /// <summary>
        /// Get enumeration of avaliable vacuum mode states.
        /// </summary>
        public IList<VacuumMode> AvailableStates
        {
            get
            {
                IVacuumModes serverStates = ((xTInstrument.IVacuumMode)this.OMObject).AvailableStates;
                IList<VacuumMode> states = new List<VacuumMode>();

                // Only states the platform both lists and currently allows are returned, so the
                // result can be shorter than the server's set. The read-only wrapper stops callers
                // from adding modes to it.
                foreach (enVacuumMode mode in serverStates)
                    if (((xTInstrument.IVacuumMode)this.OMObject).get_IsStateAllowed(mode))
                        states.Add(xTtoSALVacuumModeHelper(mode));

                return new ReadOnlyCollection<VacuumMode>(states);
            }
        }

        #endregion

        #region IValue<VacuumMode> Members

        #region Private Event members to manage specific class events the client might register with.
        ///<summary>
        ///The ActualValue Changed event.
        ///</summary>
        private event EventHandler<EventArgs<VacuumMode>> actualValueChanged;

        ///<summary>
        ///The TargetValue Changed event
        ///</summary>
        private event EventHandler<EventArgs<VacuumMode>> targetValueChanged;

        ///<summary>
        ///Called if the controllable state of the IControlItemVacuumMode changes.
        ///</summary>
        private event EventHandler<EventArgs<bool>> controllableChanged;
        #endregion

        private void OnValueChanged(enVacuumMode value)
        {
            // The delegate is copied to a local before the null test, so an unsubscribe on another
            // thread between the test and the call cannot leave it null.
            EventHandler<EventArgs<VacuumMode>> handler = this.actualValueChanged;
            if (handler != null)
                handler(this, new EventArgs<VacuumMode>(xTtoSALVacuumModeHelper(value)));
        }

        private void OnTargetValueChanged(enVacuumMode value)
        {
            EventHandler<EventArgs<VacuumMode>> handler = this.targetValueChanged;
            if (handler != null)
                handler(this, new EventArgs<VacuumMode>(xTtoSALVacuumModeHelper(value)));
        }

        private void OnControllableChanged(bool controllable)
        {
            EventHandler<EventArgs<bool>> handler = this.controllableChanged;
            if (handler != null)
                handler(this, new EventArgs<bool>(controllable));
        }

        #endregion

        private void SimulateSetVacuumMode(VacuumMode requestedVacuumMode)
        {
            // Sends the request with enCallType.Simulate, then checks ActualValue once per second,
            // for at most 60 checks.
            this.SetVacuumMode(requestedVacuumMode, enCallType.Simulate);
            int index;
            for (index = 0; index < (60); index++)
            {
                Sleeping.Sleep(1000);
                if (this.ActualValue == requestedVacuumMode)
                    break;
            }
            // index reaches 60 only when no check matched. A match after the third one-second
            // sleep breaks with index 2 and returns normally; the wait blocks the caller for about
            // 60 seconds at most.
            if (index == 60)
                throw new SALVacuumException(string.Format("Switching to high vacuum mode took longer than expected (> {0} seconds).", (60)));
        }

        /// <summary>
        /// Utility function that sets the actual vacuum mode.
        /// </summary>
        /// <param name="vacuummodes">Vacuummode to set. throws an excpetioon if the set fails.</param>
        private void SetVacuumMode(VacuumMode vacuummodes, enCallType ct)
        {
            // Checks run in a fixed order, each failure throwing its own SALVacuumException:
            // supported object, readable state set, mode in that set, then controllable.
            // Membership uses get_IsStateMember here, whereas AvailableStates filters with
            // get_IsStateAllowed.
            if (this.IsAvailable)
            {
                // The conversion throws for a SAL mode with no platform equivalent before any
                // platform call is made.
                enVacuumMode vm = SALtoxTVacuumModeHelper(vacuummodes);
                IVacuumModes states = ((xTInstrument.IVacuumMode)this.OMObject).AvailableStates;
                if (states != null)
                {
                    if (states.get_IsStateMember(vm))
                    {
                        if (this.IsControllable)
                        {
                            try
                            {
                                ((xTInstrument.IVacuumMode)this.OMObject).SetTargetValue(vm, ct);
                            }
                            catch (System.Runtime.InteropServices.COMException e)
                            {
                                // Every branch of HandleVacuumModeError throws, so a COM failure
                                // never returns silently from this method.
                                HandleVacuumModeError(vacuummodes, e);
                            }
                        }
                        else
                            throw new SALVacuumException("Vacuum Mode is not controllable at this time.");
                    }
                    else
                        throw new SALVacuumException("Vacuum Mode is not available at this time.");
                }
                else
                    throw new SALVacuumException("Failed to get Vacuum Mode->AvailableStates.");
            }
            else
                throw new SALVacuumException("Vacuum Mode is not supported.");
        }

        private static void HandleVacuumModeError(VacuumMode vacuummodes, System.Runtime.InteropServices.COMException e)
        {
            // ErrorCode is a signed int; the cast to uint lets negative HRESULT values compare
            // equal to the hex literals below.
            switch ((uint)e.ErrorCode)
            {
                // This is the only code that the TargetValue setter catches in order to fall back
                // to a simulated set.
                case 0x80040812:
                    throw new SALVacuumModeNotImplementedException();
                case 0x80040834:
                    throw new SALVacuumException(vacuummodes + " mode is currently disabled.", e);
                default:
                    throw new SALVacuumException("Failed to set the vacuum mode due to an error from the platform", e);
            }
        }


        /// <summary>
        /// TLM to Sal VacuumMode enum conversion.
        /// </summary>
        static private VacuumMode xTtoSALVacuumModeHelper(enVacuumMode vm)
        {
            // The mapping is one-to-one and mirrors SALtoxTVacuumModeHelper: Off to OFF, High to
            // IN, Low to PARK, Variable to UNVENTED. A converted value therefore round-trips
            // unchanged.
            switch (vm)
            {
                case enVacuumMode.enVacuumModeOff:
                    return VacuumMode.OFF;

                case enVacuumMode.enVacuumModeHigh:
                    return VacuumMode.IN;

                case enVacuumMode.enVacuumModeLow:
                    return VacuumMode.PARK;

                case enVacuumMode.enVacuumModeVariable:
                    return VacuumMode.UNVENTED;

                default:
                    throw new SALVacuumException("Unknown platform Vacuum mode encountered.");
            }
        }

        /// <summary>
        /// Sal to TLM VacuumMode enum conversion.
        /// </summary>
        static private enVacuumMode SALtoxTVacuumModeHelper(VacuumMode vm)
        {
            // Any VacuumMode value outside the four named members, such as an out-of-range cast,
            // throws rather than falling back to a default.
            switch (vm)
            {
                case VacuumMode.OFF:
                    return enVacuumMode.enVacuumModeOff;

                case VacuumMode.PARK:
                    return enVacuumMode.enVacuumModeLow;

                case VacuumMode.IN:
                    return enVacuumMode.enVacuumModeHigh;

                case VacuumMode.UNVENTED:
                    return enVacuumMode.enVacuumModeVariable;

                default:
                    throw new SALVacuumException("Unknown SAL Vacuum mode encountered.");
            }
        }
    }
}
