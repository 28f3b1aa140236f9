namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using System.Runtime.InteropServices;
    using Rendario.Applications.SAL.Infrastructure;
    using xTInstrument;

    /// <summary>
    /// Class representing a retractable device
    /// </summary>
    public class RetractableDevice : ObjectModelObject, IRetractableDevice
    {
        /// <summary>
        /// Lock object used to serialize accesses to this device.
        /// </summary>
        protected object retractableDeviceAccessLock;

        /// <summary>
        /// Actual value can retract
        /// </summary>
        protected ActualValueImpl<bool> canRetract;

        /// <summary>
        /// Actual value can insert
        /// </summary>
        protected ActualValueImpl<bool> canInsert;

        /// <summary>
        /// Actual value for device state
        /// </summary>
        protected ActualValueImpl<RetractableDeviceState> deviceState;

        /// <summary>
        /// Number of times we check whether the device is accessible.
        /// </summary>
        protected const int CheckControlAccessTimes = 3;

        /// <summary>
        /// Time to wait after each failed attempt to access the device.
        /// </summary>
        protected const int ControlAccessWaitTime = 1000;

        /// <summary>
        /// Hint on this device's state.
        /// </summary>
        protected Hint retractableDeviceHint;

        /// <summary>
        /// Device type
        /// </summary>
        private RetractableDeviceType deviceType;

        /// <summary>
        /// Handle can retract change of Om Retractable detector
        /// </summary>
        /// <param name="retractAllowed">Retracting allowed flag</param>
        private void OMRetractableDetector_OnRetractAllowedChanged(bool retractAllowed)
        {
            this.canRetract.ActualValue = retractAllowed;
        }

        /// <summary>
        /// Handle can insert change of Om Retractable detector
        /// </summary>
        /// <param name="insertAllowed">Inserting allowed flag</param>
        private void OMRetractableDetector_OnInsertAllowedChanged(bool insertAllowed)
        {
            this.canInsert.ActualValue = insertAllowed;
        }

        /// <summary>
        /// Handle device state change of Om Retractable detector
        /// </summary>
        /// <param name="xtState">The state of the device</param>
        private void OMRetractableDetector_OnStateChanged(xTInstrument.RetractableDeviceState xtState)
        {
            this.deviceState.ActualValue = ConvertState(xtState);
        }

        /// <summary>
        /// Gets the printable name of this device.
        /// </summary>
        protected virtual string DeviceTypeString
        {
            get { return this.deviceType.ToString(); }
        }

        /// <summary>
        /// convert xT state to SAL state
        /// </summary>
        /// <param name="state">xT device state</param>
        /// <returns>corresponding SAL device state</returns>
        internal RetractableDeviceState ConvertState(xTInstrument.RetractableDeviceState state)
        {
            switch (state)
            {
                case xTInstrument.RetractableDeviceState.remsRDS_Error:
                    return RetractableDeviceState.Error;

                case xTInstrument.RetractableDeviceState.remsRDS_Inserted:
                    return RetractableDeviceState.Inserted;

                case xTInstrument.RetractableDeviceState.remsRDS_Moving:
                    return RetractableDeviceState.Moving;

                case xTInstrument.RetractableDeviceState.remsRDS_NotSupported:
                    return RetractableDeviceState.NotSupported;

                case xTInstrument.RetractableDeviceState.remsRDS_Retracted:
                    return RetractableDeviceState.Retracted;

                case xTInstrument.RetractableDeviceState.remsRDS_Unknown:
                    return RetractableDeviceState.Unknown;

                // Any xT state without a mapping is logged and rejected, so adding one to the enum
                // needs a case here.
                default:
                    string message = string.Format("Did not recognize retractable device state {0}.", state.ToString());
                    SalLogger.LogError(message);
                    throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Insert a retractable device, respecting SEM Access.
        /// <para> Throws whenever the device can't be inserted, even after sevaral retries.</para>
        /// </summary>
        public virtual void Insert()
        {
            // Insert polls InsertAllowed up to four times. Retract checks RetractAllowed only once
            // and throws at once if it is false.
            try
            {
                // IRetractableDetector is tested first, so an object implementing both interfaces
                // takes the detector path.
                if (OMObject is xTInstrument.IRetractableDetector)
                {
                    xTInstrument.IRetractableDetector deviceToInsert = (xTInstrument.IRetractableDetector)OMObject;

                    // take a lock so that f.e. GetDevice doesn't interfere 
                    lock (retractableDeviceAccessLock)
                    {
                        // Tries 0 to 2 sleep one second on refusal; try 3 throws. At most 4 checks
                        // and 3 seconds of waiting.
                        for (int tryCounter = 0; tryCounter <= CheckControlAccessTimes; tryCounter++)
                        {
                            if (!deviceToInsert.InsertAllowed)
                            {
                                if (tryCounter < CheckControlAccessTimes)
                                {
                                    Sleeping.Sleep(ControlAccessWaitTime);
                                    continue;
                                }
                                else
                                {
                                    throw new InvalidOperationException("Cannot insert retractable device " + DeviceTypeString + "; insert is not allowed by the platform (" + Hint + ").");
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        deviceToInsert.Insert();

                        // A fixed half-second pause after the command, still held under the lock,
                        // before the caller may act again.
                        Sleeping.Sleep(500);
                    }
                }
                else if (OMObject is xTInstrument.IRetractableDevice)
                {
                    xTInstrument.IRetractableDevice retractableDevice = (xTInstrument.IRetractableDevice)OMObject;
                    // take a lock so that f.e. GetDevice doesn't interfere 
                    lock (retractableDeviceAccessLock)
                    {
                        for (int tryCounter = 0; tryCounter <= CheckControlAccessTimes; tryCounter++)
                        {
                            if (!retractableDevice.InsertAllowed)
                            {
                                if (tryCounter < CheckControlAccessTimes)
                                {
                                    Sleeping.Sleep(ControlAccessWaitTime);
                                    continue;
                                }
                                else
                                {
                                    throw new InvalidOperationException("Cannot insert retractable device " + DeviceTypeString + "; insert is not allowed by the platform (" + Hint + ").");
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        retractableDevice.Insert();

                        Sleeping.Sleep(500);
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Object given is not a retractable device.");
                }
            }
            catch (COMException ex)
            {
                SALRetractableDeviceException exception = new SALRetractableDeviceException("Cannot insert retractable device " + DeviceTypeString + ".", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Retract a retractable device, respecting SEM access.
        /// <para> Throws whenever the device can't be retracted - even after several tries.</para>
        /// </summary>
        public virtual void Retract()
        {
            try
            {
                if (OMObject is xTInstrument.IRetractableDetector)
                {
                    xTInstrument.IRetractableDetector deviceToRetract = (xTInstrument.IRetractableDetector)OMObject;

                    // take a lock so that f.e. GetDevice doesn't interfere 
                    lock (retractableDeviceAccessLock)
                    {
                        if (deviceToRetract.RetractAllowed)
                        {
                            deviceToRetract.Retract();

                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceTypeString + "; retract is not allowed by the platform(" + Hint + ").");
                        }
                    }
                }

                else if (OMObject is xTInstrument.IRetractableDevice)
                {

                    xTInstrument.IRetractableDevice retractableDevice = (xTInstrument.IRetractableDevice)OMObject;

                    // take a lock so that f.e. GetDevice doesn't interfere 
                    lock (retractableDeviceAccessLock)
                    {
                        if (retractableDevice.RetractAllowed)
                        {
                            retractableDevice.Retract();

                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceTypeString + "; retract is not allowed by the platform(" + Hint + ").");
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
                SALRetractableDeviceException exception = new SALRetractableDeviceException("Cannot retract retractable device " + DeviceTypeString + ".", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Gets the state of the device.
        /// </summary>
        public IActualValue<RetractableDeviceState> State
        {
            get
            {
                // Each read queries the instrument synchronously before returning the cached
                // actual value.
                RefreshState();
                return this.deviceState;
            }
        }

        private void RefreshState()
        {
            if (OMObject is xTInstrument.IRetractableDetector)
            {
                xTInstrument.IRetractableDetector detector = (xTInstrument.IRetractableDetector)OMObject;
                RetractableDeviceState state = ConvertState(detector.State);
                deviceState.ActualValue = state;
            }
            else if (OMObject is xTInstrument.IRetractableDevice)
            {
                xTInstrument.IRetractableDevice device = (xTInstrument.IRetractableDevice)OMObject;
                RetractableDeviceState state = ConvertState(device.State);
                deviceState.ActualValue = state;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        public virtual RetractableDeviceType DeviceType
        {
            get { return this.deviceType; }
        }

        /// <summary>
        /// Gets a value indicating whether this device can be inserted.
        /// </summary>
        public virtual IActualValue<bool> CanInsert
        {
            get
            {
                RefreshCanInsert();
                return this.canInsert;
            }
        }

        private void RefreshCanInsert()
        {
            if (OMObject is xTInstrument.IRetractableDetector)
            {
                xTInstrument.IRetractableDetector detector = (xTInstrument.IRetractableDetector)OMObject;
                canInsert.ActualValue = detector.InsertAllowed;
            }
            else if (OMObject is xTInstrument.IRetractableDevice)
            {
                xTInstrument.IRetractableDevice device = (xTInstrument.IRetractableDevice)OMObject;
                canInsert.ActualValue = device.InsertAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this device can be retracted.
        /// </summary>
        public virtual IActualValue<bool> CanRetract
        {
            get
            {
                RefreshCanRetract();
                return this.canRetract;
            }
        }

        private void RefreshCanRetract()
        {
            if (OMObject is xTInstrument.IRetractableDetector)
            {
                xTInstrument.IRetractableDetector detector = (xTInstrument.IRetractableDetector)OMObject;
                canRetract.ActualValue = detector.RetractAllowed;
            }
            else if (OMObject is xTInstrument.IRetractableDevice)
            {
                xTInstrument.IRetractableDevice device = (xTInstrument.IRetractableDevice)OMObject;
                canRetract.ActualValue = device.RetractAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Gets a string describing why the current state can't be changed.
        /// </summary>
        public virtual string Hint
        {
            get
            {
                // Falls back to a fixed text when the hint object is unavailable, so the exception
                // messages always contain some text.
                return this.retractableDeviceHint.IsAvailable ? this.retractableDeviceHint.Message : "Hint is not available.";
            }
        }
    }
}
