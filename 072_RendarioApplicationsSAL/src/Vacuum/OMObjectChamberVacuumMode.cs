/*
 * Adapts the platform's chamber vacuum-mode object to the SAL VacuumMode type. Reads of the target
 * value, the actual value and the available states cast OMObject to the platform IVacuumMode and
 * translate each value through xTtoSALVacuumModeHelper. Writes go the other way through
 * SALtoxTVacuumModeHelper. Setting TargetValue runs SetVacuumMode's checks and issues an
 * asynchronous move. If the platform reports that the mode is not implemented, the request is
 * repeated as a simulated move and ActualValue is polled once per second until it matches or 60
 * seconds pass. HandleVacuumModeError turns COM errors from the write into SAL vacuum exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using AppSal = Rendario.Applications.SAL;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectChamberVacuumMode : ObjectModelObject, IVacuumMode
    {

        public OMObjectChamberVacuumMode(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #region IWritableTargetValue<VacuumMode> Members

        public VacuumMode TargetValue
        {
            get
            {
                // Converts on every read, so a platform value outside the four mapped modes throws
                // SALVacuumException.
                return xTtoSALVacuumModeHelper(((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).TargetValue);
            }
            set
            {
                // The asynchronous move returns without waiting for the mode to change. Only
                // SALVacuumModeNotImplementedException is caught, and it comes from
                // HandleVacuumModeError, so any other SALVacuumException reaches the caller. The
                // fallback's own exceptions, including its timeout, are not caught here and leave
                // the setter.
                try
                {
                    SetVacuumMode(value, enCallType.enAsync_Move);
                }
                catch (SALVacuumModeNotImplementedException)
                {
                    // Blocks the calling thread for up to 60 seconds while the simulated move
                    // completes.
                    SimulateSetVacuumMode(value);
                }
            }
        }
        #endregion

        #region IActualValue<VacuumMode> Members

        private event EventHandler<Rendario.EventArgs<VacuumMode>> actualValueChanged;

        public VacuumMode ActualValue
        {
            get
            {
                // Value is the platform's current mode, whereas TargetValue reads the requested
                // one; both go through the same translation.
                return xTtoSALVacuumModeHelper(((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).Value);
            }
        }
        #endregion

        #region IControllable Members

        public bool IsControllable
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).IsControllable;
            }
        }

        private event EventHandler<Rendario.EventArgs<Boolean>> controllableChanged;

        #endregion

        #region ITargetValue<VacuumMode> Members

        public IList<VacuumMode> AvailableStates
        {
            get
            {
                IVacuumModes xtVacuumModes = ((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).AvailableStates;

                IList<VacuumMode> vmModes = new List<VacuumMode>();
                // Keeps only the modes the platform reports as allowed right now, so the list can
                // be shorter than the platform's full set. A listed mode with no SAL mapping makes
                // the whole getter throw.
                foreach (enVacuumMode mode in xtVacuumModes)
                {
                    if (((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).get_IsStateAllowed(mode))
                    {
                        vmModes.Add(xTtoSALVacuumModeHelper(mode));
                    }
                }
                // Wrapped read-only so callers cannot add or remove modes from the returned list.
                return new ReadOnlyCollection<VacuumMode>(vmModes);
            }
        }

        private event EventHandler<Rendario.EventArgs<VacuumMode>> targetValueChanged;

        #endregion

        #region Event Handling

        /// <summary>
        /// Each raise helper copies the delegate to a local first, so a handler removed between the
        /// null check and the call cannot cause a NullReferenceException. The platform enum is
        /// translated before the event is raised.
        /// </summary>
        private void OnValueChanged(enVacuumMode value)
        {
            var handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<VacuumMode>(xTtoSALVacuumModeHelper(value)));
            }
        }

        private void OnTargetValueChanged(enVacuumMode value)
        {
            var handler = targetValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<VacuumMode>(xTtoSALVacuumModeHelper(value)));
            }
        }

        private void OnControllableChanged(bool controllable)
        {
            var handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(controllable));
            }
        }

        #endregion
        
        #region Private Methods

        private void SimulateSetVacuumMode(VacuumMode requestedVacuumMode)
        {
            const int timeout = 60;

            SetVacuumMode(requestedVacuumMode, enCallType.enSim_Move);

            // timeDelay counts one-second polls. Example: if ActualValue first equals the
            // requested mode after the third sleep, the loop breaks with timeDelay 2, which is
            // below 60, and nothing is thrown. If the mode never matches, the loop ends with
            // timeDelay equal to 60 and the method throws.
            int timeDelay = 0;
            for (; timeDelay < timeout; timeDelay++)
            {
                // sleep for 1 second
                AppSal.Sleeping.Sleep(1000);

                if(this.ActualValue == requestedVacuumMode)
                {
                    break;
                }
            }
            if(timeDelay == timeout)
            {
                throw new SALVacuumException(string.Format("Switching to high vacuum mode took longer than expected (> {0} seconds).", timeout));
            }
        }

        /// <summary>
        /// The checks run in this order, and each failure throws its own SALVacuumException: the
        /// object must be available, the platform must return an AvailableStates collection, the
        /// mode must be a member of it, and the object must be controllable right now. The SAL mode
        /// is translated first, so an unmapped SAL value throws before any platform query.
        /// </summary>
        private void SetVacuumMode(VacuumMode vacuummodes, enCallType ct)
        {
            // vacuum mode state available checks
            if (IsAvailable)
            {
                enVacuumMode mode = SALtoxTVacuumModeHelper(vacuummodes);

                IVacuumModes vacuumModes = ((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).AvailableStates;
                if (vacuumModes != null)
                {
                    // Membership is tested with get_IsStateMember, not with the get_IsStateAllowed
                    // filter that the AvailableStates property uses.
                    if (vacuumModes.get_IsStateMember(mode))
                    {
                        // write vacuum mode value
                        if (this.IsControllable)
                        {
                            try
                            {
                                ((Rendario.XT.Instrument.gen.IVacuumMode)OMObject).SetTargetValue(mode, ct);
                            
                            }
                            catch (System.Runtime.InteropServices.COMException ex)
                            {
                                // HandleVacuumModeError always throws, so a COM failure never
                                // returns quietly from this method.
                                HandleVacuumModeError(vacuummodes, ex);
                            }
                        }
                        else
                        {
                            throw new SALVacuumException("Vacuum Mode is not controllable at this time.");
                        }
                    }
                    else
                    {
                        throw new SALVacuumException("Vacuum Mode is not available at this time.");
                    }
                }
                else
                {
                    throw new SALVacuumException("Failed to get Vacuum Mode->AvailableStates.");
                }
            }
            else
            {
                throw new SALVacuumException("Vacuum Mode is not supported.");
            }
        }

        private static void HandleVacuumModeError(VacuumMode vacuummodes, System.Runtime.InteropServices.COMException ex)
        {
            // ErrorCode is an int. Casting it to uint lets it compare with the hex literals, which
            // are above int.MaxValue. Every path throws. The COM exception is kept as the inner
            // exception in every case except not-implemented, which the TargetValue setter
            // catches.
            switch ((uint)ex.ErrorCode)
            {
            case 0x80040812:
                throw new SALVacuumModeNotImplementedException();
            case 0x80040834: 
                throw new AppSal.SALVacuumException(
                    vacuummodes.ToString() + " mode is currently disabled.", ex);

            default:
                break;
            }
            throw new AppSal.SALVacuumException("Failed to set the vacuum mode due to an error from the platform", ex);
        }

        /// <summary>
        /// The two helpers are inverses over four modes, so any SAL mode converted to the platform
        /// and back returns unchanged. For example, Standby becomes
        /// enVacuumMode_PrepareSpecimenTransfer and then Standby again.
        /// </summary>
        private static VacuumMode xTtoSALVacuumModeHelper(enVacuumMode vm)
        {
            switch (vm)
            {
                case enVacuumMode.enVacuumMode_Off:
                    return VacuumMode.Idle;
                case enVacuumMode.enVacuumMode_PrepareSpecimenTransfer:
                    return VacuumMode.Standby;
                case enVacuumMode.enVacuumMode_Operational:
                    return VacuumMode.PrepareForVacuum;
                case enVacuumMode.enVacuumMode_FinalizeSpecimenTransfer:
                    return VacuumMode.PrepareForAir;
                default:
                    throw new AppSal.SALVacuumException("Unknown platform Vacuum mode encountered.");
			}
        }

        private static enVacuumMode SALtoxTVacuumModeHelper(VacuumMode vm)
        {
            switch (vm)
            {
                case VacuumMode.Idle:
                    return enVacuumMode.enVacuumMode_Off;
                case VacuumMode.PrepareForVacuum:
                    return enVacuumMode.enVacuumMode_Operational;
                case VacuumMode.Standby:
                    return enVacuumMode.enVacuumMode_PrepareSpecimenTransfer;
                case VacuumMode.PrepareForAir:
                    return enVacuumMode.enVacuumMode_FinalizeSpecimenTransfer;
                default:
                    throw new AppSal.SALVacuumException("Unknown SAL Vacuum mode encountered.");
            }
        }
        #endregion
    }
}
