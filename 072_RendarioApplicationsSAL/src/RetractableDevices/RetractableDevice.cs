using System;

using Rendario.Applications.SAL.Infrastructure;
using RendarioRetractableDevice = Rendario.XT.Instrument.gen.IRetractableDevice;
using RendarioRetractableDeviceState = Rendario.XT.Instrument.gen.RetractableDeviceState;
using RendarioRetractableDetector = Rendario.XT.Instrument.gen.IRetractableDetector;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Wraps one platform retractable part; the platform object may be either a retractable
    /// detector or a plain retractable device, so every member checks the detector interface first
    /// and falls back to the device interface.
    /// </summary>
    public class RetractableDevice : ObjectModelObject, IRetractableDevice
    {
        #region Private Members

        /// <summary>
        /// Serialises Insert and Retract on this instance so a permission check and the move it
        /// guards are not interleaved with another call.
        /// </summary>
        protected object retractableDeviceAccessLock = new object();
        protected ActualValueImpl<bool> canRetract = null;
        protected ActualValueImpl<bool> canInsert = null;
        protected ActualValueImpl<RetractableDeviceState> deviceState = null;
        /// <summary>
        /// Insert checks permission up to four times, sleeping between checks: with 3 retries of
        /// 1000 ms the longest wait is about 3 seconds.
        /// </summary>
        protected const int CheckControlAccessTimes = 3;
        protected const int ControlAccessWaitTime = 1000;

        protected Hint retractableDeviceHint = new Hint(Infrastructure.Hint.HintType.Insert, Infrastructure.Hint.HintType.Retract);
        private RetractableDeviceType deviceType = RetractableDeviceType.Unknown;

        #region Event Handlers
        /// <summary>
        /// Platform callbacks push new permission and state values into the cached actual values;
        /// the property getters also refresh them on every read.
        /// </summary>
        private void OMRetractableDetector_OnRetractAllowedChanged(bool retractAllowed)
        {
            canRetract.ActualValue = retractAllowed;
        }

        private void OMRetractableDetector_OnInsertAllowedChanged(bool insertAllowed)
        {
            canInsert.ActualValue = insertAllowed;
        }

        /// <summary>
        /// ConvertState throws on an unknown value, so an unmapped platform state raises from
        /// inside this handler.
        /// </summary>
        private void OMRetractableDetector_OnStateChanged(RendarioRetractableDeviceState xtState)
        {
            deviceState.ActualValue = ConvertState(xtState);
        }
        #endregion Event Handlers


        /// <summary>
        /// Subclasses may override this to give a more specific name in error messages.
        /// </summary>
        protected virtual string DeviceTypeString
        {
            get
            {
                return deviceType.ToString();
            }
        }
        #endregion Private Members

        /// <summary>
        /// Wraps the platform retractable part at the given object model path.
        /// </summary>
        public RetractableDevice(ISessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            canRetract = new ActualValueImpl<bool>();
            canInsert = new ActualValueImpl<bool>();
            deviceState = new ActualValueImpl<RetractableDeviceState>();
        }

        #region private helpers
        /// <summary>
        /// Maps the platform state one to one; any value not listed is logged and rejected with
        /// ArgumentException rather than mapped to Undefined.
        /// </summary>
        internal RetractableDeviceState ConvertState(RendarioRetractableDeviceState state)
        {
            switch (state)
            {
                case RendarioRetractableDeviceState.Initialising:
                    return RetractableDeviceState.Initialising;
                case RendarioRetractableDeviceState.Inserted:
                    return RetractableDeviceState.Inserted;
                case RendarioRetractableDeviceState.Moving:
                    return RetractableDeviceState.Moving;
                case RendarioRetractableDeviceState.NotAvailable:
                    return RetractableDeviceState.NotAvailable;
                case RendarioRetractableDeviceState.NotInserted:
                    return RetractableDeviceState.NotInserted;
                case RendarioRetractableDeviceState.Undefined:
                    return RetractableDeviceState.Undefined;
                default:
                    {
                        string errorMessage = string.Format("Did not recognize retractable device state {0}.", state.ToString());
                        SalLogger.LogError(errorMessage);
                        throw new ArgumentException(errorMessage); // this is not an XT exception
                    }
            }
        }
        #endregion private helpers

        #region  public methods
        /// <summary>
        /// Waits briefly for the platform to allow insertion, then inserts; throws
        /// InvalidOperationException with the hint text if still not allowed, and wraps COM
        /// failures in SALRetractableDeviceException.
        /// </summary>
        public virtual void Insert()
        {
            try
            {
                RendarioRetractableDevice omDevice = null;
                RendarioRetractableDetector omDetector = null;
                if (this.OMObject is RendarioRetractableDetector)
                {
                    omDetector = (RendarioRetractableDetector)OMObject;

                    lock(retractableDeviceAccessLock)
                    {
                        // The loop runs at most four checks; on the last pass it breaks without
                        // sleeping, so the final sleep is never wasted.
                        for (int i = 0; i <= CheckControlAccessTimes; i++)
                        {
                            if ((omDetector.InsertAllowed) || (i >= CheckControlAccessTimes))
                            {
                                break;
                            }
                            else
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                            }
                        }

                        // Permission is read again after the loop because it may have changed
                        // since the last check, and this value decides whether to insert.
                        if(!omDetector.InsertAllowed)
                        {
                            throw new InvalidOperationException("Cannot insert retractable device " + DeviceTypeString + "; insert is not allowed by the platform (" + Hint + ").");
                        }
                        omDetector.Insert();
                        // Holds the lock 500 ms after starting the move so a following call does
                        // not act before the platform has taken up the command.
                        Sleeping.Sleep(500);
                    }
                }
                else if(this.OMObject is RendarioRetractableDevice)
                {
                    omDevice = (RendarioRetractableDevice)OMObject;
                    lock (retractableDeviceAccessLock)
                    {
                        for (int i = 0; i <= CheckControlAccessTimes; i++)
                        {
                            if ((omDevice.InsertAllowed) || (i >= CheckControlAccessTimes))
                            {
                                break;
                            }
                            else
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                            }
                        }

                        if (!omDevice.InsertAllowed)
                        {
                            throw new InvalidOperationException("Cannot insert retractable device " + DeviceTypeString + "; insert is not allowed by the platform (" + Hint + ").");
                        }

                        omDevice.Insert();
                        Sleeping.Sleep(500);
                    }
                }
                else
                {
                    // Only COM exceptions are wrapped below; this and the
                    // InvalidOperationException pass out unchanged.
                    throw new SALRetractableDeviceException("Object given is not a retractable device.");
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                SALRetractableDeviceException salEx = new SALRetractableDeviceException("Cannot insert retractable device " + DeviceTypeString + ".", comEx);
                SalLogger.LogException(salEx, "");
                throw salEx;
            }
        }

        /// <summary>
        /// Unlike Insert, Retract does not wait for permission: it refuses at once if the platform
        /// disallows retraction.
        /// </summary>
        public virtual void Retract()
        {
            try
            {
                RendarioRetractableDevice omDevice = null;
                RendarioRetractableDetector omDetector = null;
                if (this.OMObject is RendarioRetractableDetector)
                {
                    omDetector = (RendarioRetractableDetector)OMObject;
                    lock (retractableDeviceAccessLock)
                    {
                        if (omDetector.RetractAllowed)
                        {
                            omDetector.Retract();
                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceTypeString + "; retract is not allowed by the platform(" + Hint + ").");
                        }
                    }
                }
                else if (this.OMObject is RendarioRetractableDevice)
                {
                    omDevice = (RendarioRetractableDevice)OMObject;
                    lock (retractableDeviceAccessLock)
                    {
                        if (omDevice.RetractAllowed)
                        {
                            omDevice.Retract();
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
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                SALRetractableDeviceException salEx = new SALRetractableDeviceException("Cannot retract retractable device " + DeviceTypeString + ".", comEx);
                SalLogger.LogException(salEx, "");
                throw salEx;
            }
        }
        #endregion public methods

        #region Public Properties

        /// <summary>
        /// Every read queries the platform again, so State reflects the instrument even if no state
        /// event has arrived.
        /// </summary>
        public IActualValue<RetractableDeviceState> State
        {
            get
            {
                RefreshState();
                return deviceState;
            }
        }

        private void RefreshState()
        {
            RetractableDeviceState state;

            RendarioRetractableDevice omDevice = null;
            RendarioRetractableDetector omDetector = null;
            if (this.OMObject is RendarioRetractableDetector)
            {
                omDetector = (RendarioRetractableDetector)OMObject;
                state = this.ConvertState(omDetector.State);
                deviceState.ActualValue = state;
            }
            else if (this.OMObject is RendarioRetractableDevice)
            {
                omDevice = (RendarioRetractableDevice)OMObject;
                state = this.ConvertState(omDevice.State);
                deviceState.ActualValue = state;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Always the value set at construction; Unknown here makes the manager leave the device
        /// out of its list.
        /// </summary>
        public virtual RetractableDeviceType DeviceType
        {
            get
            {
                return deviceType;
            }
        }

        /// <summary>
        /// Reading CanInsert or CanRetract queries the platform and overwrites the cached value
        /// before returning it.
        /// </summary>
        public virtual IActualValue<bool> CanInsert
        {
            get
            {
                RefreshCanInsert();
                return canInsert;
            }
        }

        private void RefreshCanInsert()
        {
            RendarioRetractableDevice omDevice = null;
            RendarioRetractableDetector omDetector = null;
            if (this.OMObject is RendarioRetractableDetector)
            {
                omDetector = (RendarioRetractableDetector)OMObject;
                canInsert.ActualValue = omDetector.InsertAllowed;
            }
            else if (this.OMObject is RendarioRetractableDevice)
            {
                omDevice = (RendarioRetractableDevice)OMObject;
                canInsert.ActualValue= omDevice.InsertAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        public virtual IActualValue<bool> CanRetract
        {
            get
            {
                RefreshCanRetract();
                return canRetract;
            }
        }

        private void RefreshCanRetract()
        {
            RendarioRetractableDevice omDevice = null;
            RendarioRetractableDetector omDetector = null;
            if (this.OMObject is RendarioRetractableDetector)
            {
                omDetector = (RendarioRetractableDetector)OMObject;
                this.canRetract.ActualValue = omDetector.RetractAllowed;
            }
            else if (this.OMObject is RendarioRetractableDevice)
            {
                omDevice = (RendarioRetractableDevice)OMObject;
                this.canRetract.ActualValue = omDevice.RetractAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <summary>
        /// Falls back to a fixed text so error messages always contain something readable.
        /// </summary>
        public virtual string Hint
        {
            get
            {
                if (this.retractableDeviceHint.IsAvailable)
                {
                    return retractableDeviceHint.Message;
                }
                return "Hint is not available.";
            }
        }
        #endregion
    }
}
