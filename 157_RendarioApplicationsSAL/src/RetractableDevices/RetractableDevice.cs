/*
 * Wraps an object model retractable device so callers can insert or retract it and read its state
 * and permissions as IActualValue objects. Each operation first decides at run time whether the
 * wrapped object is an IRetractableDetector or an IRetractableDevice, testing the detector
 * interface first, and throws SALRetractableDeviceException when it is neither. Insert and Retract
 * run under one shared lock: they check the platform permission, send the command and pause 500
 * ms, and they wrap, log and rethrow COM failures. The State, CanInsert and CanRetract getters
 * re-read the object model into cached actual values, which the change handlers also update.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using System.Runtime.InteropServices;
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;    

    /// <summary>
    /// Represents a generic retractable device.
    /// </summary>
    public class RetractableDevice : ObjectModelObject, IRetractableDevice
    {
        /// <summary>
        /// Lock object for synchronizing retractable device access.
        /// </summary>
        protected object retractableDeviceAccessLock;

        /// <summary>
        /// Shows whether the retractable device can retract.
        /// </summary>
        protected ActualValueImpl<bool> canRetract;

        /// <summary>
        /// Shows whether the retractable device can insert.
        /// </summary>
        protected ActualValueImpl<bool> canInsert;

        /// <summary>
        /// The retractable device state.
        /// </summary>
        protected ActualValueImpl<RetractableDeviceState> deviceState;

        /// <summary>
        /// The Times we check Control access.
        /// </summary>
        protected const int CheckControlAccessTimes = 3;

        /// <summary>
        /// The WaitTime in ms we check ControlAccess.
        /// </summary>
        protected const int ControlAccessWaitTime = 1000;

        /// <summary>
        /// User-informs about retractable device control.
        /// </summary>
        protected Hint retractableDeviceHint;

        /// <summary>
        /// Backs DeviceType and the default DeviceTypeString, so exception messages name the same
        /// type that RetractableDeviceManager uses to drop RetractableDeviceType_Unknown devices.
        /// </summary>
        private RetractableDeviceType deviceType;

        /// <summary>
        /// The change handlers copy object model notifications into the cached actual values, so
        /// anyone holding the objects returned by CanRetract, CanInsert or State sees updates
        /// between reads; the getters refresh the same objects on demand.
        /// </summary>
        private void OMRetractableDetector_OnRetractAllowedChanged(bool retractAllowed)
        {
            this.canRetract.ActualValue = retractAllowed;
        }

        private void OMRetractableDetector_OnInsertAllowedChanged(bool insertAllowed)
        {
            this.canInsert.ActualValue = insertAllowed;
        }

        private void OMRetractableDetector_OnStateChanged(Rendario.XT.Instrument.gen.RetractableDeviceState xtState)
        {
            // Goes through ConvertState, so a notification with an unmapped state logs an error
            // and throws ArgumentException instead of updating the value.
            this.deviceState.ActualValue = this.ConvertState(xtState);
        }

        /// <summary>
        /// Gets device type as a string.
        /// </summary>
        protected virtual string DeviceTypeString
        {
            get
            {
                // Enum ToString yields the member name, for example RetractableDeviceType_Unknown,
                // and that name ends up in the Insert and Retract error messages; subclasses may
                // override this to word those messages differently.
                return this.deviceType.ToString();
            }
        }

        /// <summary>
        /// Converts retractable device state.
        /// </summary>
        /// <param name="state">Retractable device state to convert</param>
        /// <returns>Converted retractable device state</returns>
        internal RetractableDeviceState ConvertState(Rendario.XT.Instrument.gen.RetractableDeviceState state)
        {
            // Maps six object model states one to one onto the SAL enum; for example,
            // RetractableDeviceStateRetracting becomes RetractableDeviceState.Retracting and
            // RetractableDeviceStateIsInserted2 becomes RetractableDeviceState.IsInserted.
            switch (state)
            {
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateInserted:
                    return RetractableDeviceState.Inserted;
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateInserting:
                    return RetractableDeviceState.Inserting;
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateIsInserted2:
                    return RetractableDeviceState.IsInserted;
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateRetracted:
                    return RetractableDeviceState.Retracted;
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateRetracting:
                    return RetractableDeviceState.Retracting;
                case Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceStateUnknown:
                    return RetractableDeviceState.Unknown;
                default:
                    // Any other value is logged before throwing, so RefreshState and the state
                    // handler fail on an unknown state rather than report a guessed one.
                    string message = string.Format("Did not recognize retractable device state {0}.", state.ToString());
                    SalLogger.LogError(message);
                    throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Inserts the retractable device.
        /// This function is synchronized by an internal lock object.
        /// </summary>
        public virtual void Insert()
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
                Rendario.XT.Instrument.gen.IRetractableDetector omDetector = null;
                // The detector interface is tested first, so an object implementing both
                // interfaces always takes this branch.
                if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
                {
                    omDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                    // The lock is held through the permission wait and the 500 ms pause, so a
                    // concurrent Insert or Retract on the same instance can block for about 3.5
                    // seconds.
                    lock (this.retractableDeviceAccessLock)
                    {
                        // Polls InsertAllowed up to four times (i = 0 to 3), sleeping one second
                        // after each of the first three refusals. Example: if insert is refused at
                        // i = 0 and allowed at i = 1, the loop sleeps once and breaks after about
                        // one second; if it is refused every time, the call sleeps three seconds
                        // in total and throws at i = 3.
                        for (int i = 0; i <= CheckControlAccessTimes; i++)
                        {
                            if (!omDetector.InsertAllowed && i < CheckControlAccessTimes)
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                                continue;
                            }
                            else if (omDetector.InsertAllowed || i < CheckControlAccessTimes)
                            {
                                // Reached only when InsertAllowed is true, because a refusal with
                                // i below the limit is already handled by the branch above.
                                break;
                            }
                            else
                            {
                                // Only a refusal on the final check (i = 3) lands here; the
                                // message carries the device type and the current Hint text.
                                throw new InvalidOperationException("Cannot insert retractable device " + this.DeviceTypeString + "; insert is not allowed by the platform (" + this.Hint + ").");
                            }
                        }
                        // Sent only after the loop breaks; the 500 ms pause that follows runs
                        // while the lock is still held.
                        omDetector.Insert();

                        /* Tentative solution on SAL level */
                        Sleeping.Sleep(500);
                    }
                }
                else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    // Same wait, insert and pause sequence as the detector branch, run against the
                    // plain IRetractableDevice interface.
                    omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        for (int i = 0; i <= CheckControlAccessTimes; i++)
                        {
                            if (!omObject.InsertAllowed && i < CheckControlAccessTimes)
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                                continue;
                            }
                            else if (omObject.InsertAllowed || i < CheckControlAccessTimes)
                            {
                                break;
                            }
                            else
                            {
                                throw new InvalidOperationException("Cannot insert retractable device " + this.DeviceTypeString + "; insert is not allowed by the platform (" + this.Hint + ").");
                            }
                        }
                        omObject.Insert();

                        /* Tentative solution on SAL level */
                        Sleeping.Sleep(500);
                    }
                }
                else
                {
                    // This is not a COMException, so this exception and the
                    // InvalidOperationException above reach the caller unwrapped and unlogged.
                    throw new SALRetractableDeviceException("Object given is not a retractable device."); 
                }
            }
            catch (COMException ex)
            {
                // Any COMException from the object model calls, including the permission reads, is
                // wrapped with the device type in the message, logged and rethrown.
                SALRetractableDeviceException sALRetractableDeviceException = new SALRetractableDeviceException("Cannot insert retractable device " + this.DeviceTypeString + ".", ex);
                SalLogger.LogException(sALRetractableDeviceException);
                throw sALRetractableDeviceException;
            }
        }

        /// <summary>
        /// Retracts the retractable device.
        /// This function is synchronized by an internal lock object.
        /// </summary>
        public virtual void Retract()
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
                Rendario.XT.Instrument.gen.IRetractableDetector omDetector = null;
                if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
                {
                    omDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        // Unlike Insert, retract permission is checked once with no waiting; a
                        // refusal throws InvalidOperationException at once.
                        if (omDetector.RetractAllowed)
                        {
                            omDetector.Retract();
                            /* Tentative solution on SAL level */
                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceTypeString + "; retract is not allowed by the platform(" + this.Hint + ").");
                        }
                    }
                }
                else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    // Same single check, retract and pause as the detector branch.
                    omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        if (omObject.RetractAllowed)
                        {
                            omObject.Retract();
                            /* Tentative solution on SAL level */
                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceTypeString + "; retract is not allowed by the platform(" + this.Hint + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Object given is not a retractable device.");
                }
            }
            catch (COMException ex)
            {
                // Same wrapping as Insert: the original COMException becomes the inner exception.
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot retract retractable device " + this.DeviceTypeString + ".", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Gets the current retractable device state.
        /// </summary>
        public IActualValue<RetractableDeviceState> State
        {
            get
            {
                // Re-reads the state from the object model on every access and returns the same
                // cached object that the state handler updates. There is no COMException handling
                // here, so COM errors reach the caller directly.
                RefreshState();
                return this.deviceState;
            }
        }

        private void RefreshState()
        {
            Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
            Rendario.XT.Instrument.gen.IRetractableDetector omDetector = null;
            RetractableDeviceState tempState;
            // Tests the detector interface first, matching Insert and Retract; an unmapped state
            // makes ConvertState throw ArgumentException.
            if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
            {
                omDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                tempState = this.ConvertState(omDetector.State);
                this.deviceState.ActualValue = tempState;
            }
            else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
            {
                omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                tempState = this.ConvertState(omObject.State);
                this.deviceState.ActualValue = tempState;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets the retractable device type.
        /// </summary>
        public virtual RetractableDeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the retractable device can currently insert.
        /// </summary>
        public virtual IActualValue<bool> CanInsert
        {
            get
            {
                // Refreshes from InsertAllowed before returning the cached object, so the value is
                // current at the moment of the read.
                RefreshCanInsert();
                return this.canInsert;
            }
        }

        private void RefreshCanInsert()
        {
            Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
            Rendario.XT.Instrument.gen.IRetractableDetector omDetector = null;
            // The three Refresh methods share one shape: cast to the detector or device interface,
            // copy one property into its cached value, or throw SALRetractableDeviceException when
            // neither interface applies.
            if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
            {
                omDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                this.canInsert.ActualValue = omDetector.InsertAllowed;
            }
            else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
            {
                omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                this.canInsert.ActualValue = omObject.InsertAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the retractable device can currently retract .
        /// </summary>
        public virtual IActualValue<bool> CanRetract
        {
            get
            {
                // Same pattern as CanInsert, reading RetractAllowed instead.
                RefreshCanRetract();
                return this.canRetract;
            }
        }

        private void RefreshCanRetract()
        {
            Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
            Rendario.XT.Instrument.gen.IRetractableDetector omDetector = null;
            if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
            {
                omDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                this.canRetract.ActualValue = omDetector.RetractAllowed;
            }
            else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
            {
                omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                this.canRetract.ActualValue = omObject.RetractAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets a Hint concerning the retractable device state.
        /// </summary>
        /// <remarks>A valid Hint String is always returned.</remarks>
        public virtual string Hint
        {
            get
            {
                // Falls back to a fixed text when no hint is available, so the Insert and Retract
                // error messages always carry some hint string.
                if (this.retractableDeviceHint.IsAvailable)
                {
                    return this.retractableDeviceHint.Message;
                }
                else
                {
                    return "Hint is not available.";
                }
            }
        }        
    }

}
