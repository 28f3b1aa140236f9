/*
 * Wraps one retractable device of the instrument object model and exposes insert, retract,
 * permission flags, state and hint through IRetractableDevice. The underlying OMObject may
 * implement either the detector or the device interface of the instrument library; every operation
 * tests for the detector interface first, then the device interface, and raises
 * SALRetractableDeviceException if neither fits. The permission flags and state are held in
 * ActualValueImpl fields that are refreshed from the instrument whenever their getters are read,
 * and the private change handlers write the same fields. Insert and Retract are serialized per
 * instance by a shared lock and pause briefly after issuing the command.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using SALXT = Rendario.XT.Instrument.gen;
namespace Rendario.Applications.SAL.RetractableDevices
{
    #region class RetractableDevice

    /// <remarks>
    /// The class RetractableDevice is the implementation of the interface
    /// IRetractableDevice. Its a mirror of the XT implementation of the IRetractableDevice
    /// interface. The state is cached as it is changed from the XT IRetractableDevice.
    /// The method implemented here are synchronous.
    /// </remarks>
    public class RetractableDevice : ObjectModelObject, IRetractableDevice
    {
        #region Fields

        /// <summary>
        /// Instrument.RetractableDevices.Devicename lock object
        /// </summary>
        protected object retractableDeviceAccessLock = new object();
        /// <summary>
        /// Instrument.RetractableDevices.Devicename.RetractAllowed flag
        /// </summary>
        protected ActualValueImpl<bool> canRetract = new ActualValueImpl<bool>();
        /// <summary>
        /// Instrument.RetractableDevices.Devicename.InsertAllowed flag
        /// </summary>
        protected ActualValueImpl<bool> canInsert = new ActualValueImpl<bool>();
        /// <summary>
        /// Instrument.RetractableDevices.Devicename.State property
        /// </summary>
        protected ActualValueImpl<RetractableDeviceState> deviceState = new ActualValueImpl<RetractableDeviceState>();
        /// <summary>
        /// Instrument.RetractableDevices.Devicename.Hint property
        /// </summary>
        protected Hint retractableDeviceHint;

        /// <summary>
        /// The number of times to wait for control access before failing.
        /// </summary>
        protected const int CheckControlAccessTimes = 3;

        /// <summary>
        /// The amount of time to wait between checks for control access.
        /// </summary>
        protected const int ControlAccessWaitTime = 1000;

        /// <summary>
        /// The type of the retractable device.
        /// </summary>
        RetractableDeviceType deviceType = RetractableDeviceType.Unknown;
        #endregion

        #region Constructors

        #endregion

        #region events

        /// <summary>
        /// Stores the instrument's retract permission in the same cached object that CanRetract
        /// returns, so a caller holding that object reads the new flag from it.
        /// </summary>
        private void OMRetractableDetector_OnRetractAllowedChanged(bool retractAllowed)
        {
            this.canRetract.ActualValue = retractAllowed;
        }

        /// <summary>
        /// Counterpart for the insert permission; writes the object returned by CanInsert.
        /// </summary>
        private void OMRetractableDetector_OnInsertAllowedChanged(bool insertAllowed)
        {
            this.canInsert.ActualValue = insertAllowed;
        }

        /// <summary>
        /// Goes through ConvertState before caching, so an unrecognized state raises
        /// ArgumentException inside the handler instead of being stored.
        /// </summary>
        private void OMRetractableDetector_OnStateChanged(SALXT.RetractableDeviceState xtState)
        {
            this.deviceState.ActualValue = ConvertState(xtState);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the type of the retractable device.
        /// </summary>
        /// <value>
        /// The type of device.
        /// </value>
        protected virtual string DeviceTypeString
        {
            // Within this class it is used only to build the exception messages in Insert and
            // Retract; derived classes can override it to give a more specific name than the enum
            // text.
            get { return this.deviceType.ToString(); }
        }

        /// <summary>
        /// One-to-one mapping of the six instrument states onto the SAL enum members of the same
        /// names. Any other value is logged and rejected with ArgumentException, and because
        /// RefreshState calls this, reading State can throw for such a value.
        /// </summary>
        internal RetractableDeviceState ConvertState(SALXT.RetractableDeviceState state)
        {
            switch (state)
            {
                case SALXT.RetractableDeviceState.eDeviceRetracting:
                    return RetractableDeviceState.eDeviceRetracting;
                case SALXT.RetractableDeviceState.eDeviceRetractedState:
                    return RetractableDeviceState.eDeviceRetractedState;
                case SALXT.RetractableDeviceState.eDeviceInsertingState:
                    return RetractableDeviceState.eDeviceInsertingState;
                case SALXT.RetractableDeviceState.eDeviceInsertedState:
                    return RetractableDeviceState.eDeviceInsertedState;
                case SALXT.RetractableDeviceState.eDeviceForcedInsertedState:
                    return RetractableDeviceState.eDeviceForcedInsertedState;
                case SALXT.RetractableDeviceState.eDeviceNotRetractablePresent:
                    return RetractableDeviceState.eDeviceNotRetractablePresent;
                default:
                    string msg = String.Format("Did not recognize retractable device state {0}.", state.ToString());
                    SalLogger.LogError(msg);
                    throw new ArgumentException(msg);
            }
        }

        #endregion

        #region methods

        /// <inheritdoc />
        public virtual void Insert()
        {
            try
            {
                // Only one of these two locals is assigned, depending on which interface OMObject
                // implements.
                SALXT.IRetractableDevice XtRetractableDevice = null;
                SALXT.IRetractableDetector XtRetractableDetector = null;

                // The detector interface is tested before the device interface, so an object
                // implementing both is driven through the detector branch.
                if (this.OMObject is SALXT.IRetractableDetector)
                {
                    XtRetractableDetector = (SALXT.IRetractableDetector)this.OMObject;
                    // The lock is held across the whole wait loop, so a second Insert or a Retract
                    // on the same instance blocks until this insert, including its waits, has
                    // finished.
                    lock (this.retractableDeviceAccessLock)
                    {
                        // Polls InsertAllowed up to four times, pausing ControlAccessWaitTime
                        // after each of the first three failed checks. Example: if the flag turns
                        // true on the third check (count 2), the loop sleeps twice and breaks; if
                        // it is still false at count 3, the else branch throws after three waits.
                        for (int count = 0; count <= CheckControlAccessTimes; count++)
                        {
                            if (!XtRetractableDetector.InsertAllowed && count < CheckControlAccessTimes)
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                            }
                            else if (XtRetractableDetector.InsertAllowed || count < CheckControlAccessTimes)
                            {
                                break;
                            }
                            else
                            {
                                // This InvalidOperationException is not a COMException, so it
                                // leaves the method without being wrapped or logged by the catch
                                // below.
                                throw new System.InvalidOperationException("Cannot insert retractable device " + this.DeviceTypeString + "; insert is not allowed by the platform (" + this.Hint + ").");
                            }
                        }
                        // The fixed pause of 500 after the command is taken while still holding
                        // the lock, so the next Insert or Retract on this instance cannot start
                        // before it ends.
                        XtRetractableDetector.Insert();
                        Sleeping.Sleep(500);
                    }
                }
                else if (this.OMObject is SALXT.IRetractableDevice)
                {
                    // Same polling, insert and pause sequence as the detector branch, run against
                    // the device interface.
                    XtRetractableDevice = (SALXT.IRetractableDevice)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        for (int count = 0; count <= CheckControlAccessTimes; count++)
                        {
                            if (!XtRetractableDevice.InsertAllowed && count < CheckControlAccessTimes)
                            {
                                Sleeping.Sleep(ControlAccessWaitTime);
                            }
                            else if (XtRetractableDevice.InsertAllowed || count < CheckControlAccessTimes)
                            {
                                break;
                            }
                            else
                            {
                                throw new System.InvalidOperationException("Cannot insert retractable device " + this.DeviceTypeString + "; insert is not allowed by the platform (" + this.Hint + ").");
                            }
                        }
                        XtRetractableDevice.Insert();
                        Sleeping.Sleep(500);
                    }
                }
                else
                {
                    // Reached when OMObject implements neither interface; like the
                    // InvalidOperationException it passes straight through the COMException catch.
                    throw new SALRetractableDeviceException("Object given is not a retractable device.");
                }
            }
            catch (COMException comEx)
            {
                // Only COM errors from the instrument calls are caught; they are wrapped with the
                // device name, logged and rethrown, so callers see SALRetractableDeviceException
                // with the COMException as inner exception.
                var ex = new SALRetractableDeviceException("Cannot insert retractable device " + this.DeviceTypeString + ".", comEx);
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }

        /// <inheritdoc />
        public virtual void Retract()
        {
            try
            {
                SALXT.IRetractableDevice XtRetractableDevice = null;
                SALXT.IRetractableDetector XtRetractableDetector = null;

                if (this.OMObject is SALXT.IRetractableDetector)
                {
                    XtRetractableDetector = (SALXT.IRetractableDetector)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        // Retract checks the permission once and fails immediately if it is false;
                        // unlike Insert there is no polling or waiting.
                        if (XtRetractableDetector.RetractAllowed)
                        {
                            XtRetractableDetector.Retract();
                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new System.InvalidOperationException("Cannot retract retractable device" + this.DeviceTypeString + "; retract is not allowed by the platform(" + this.Hint + ").");
                        }
                    }
                }
                else if (this.OMObject is SALXT.IRetractableDevice)
                {
                    XtRetractableDevice = (SALXT.IRetractableDevice)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        if (XtRetractableDevice.RetractAllowed)
                        {
                            XtRetractableDevice.Retract();
                            Sleeping.Sleep(500);
                        }
                        else
                        {
                            throw new System.InvalidOperationException("Cannot retract retractable device" + this.DeviceTypeString + "; retract is not allowed by the platform(" + this.Hint + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Object given is not a retractable device.");
                }
            }
            catch (COMException comEx)
            {
                var ex = new SALRetractableDeviceException("Cannot retract retractable device " + this.DeviceTypeString + ".", comEx);
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }

        /// <inheritdoc />
        public IActualValue<RetractableDeviceState> State
        {
            get
            {
                // Each read queries the instrument and overwrites the cached state, then returns
                // the same ActualValueImpl instance every time.
                RefreshState();
                return this.deviceState;
            }
        }

        /// <summary>
        /// Same detector-then-device dispatch as Insert; throws SALRetractableDeviceException when
        /// OMObject implements neither interface.
        /// </summary>
        private void RefreshState()
        {
            SALXT.IRetractableDevice XtRetractableDevice = null;
            SALXT.IRetractableDetector XtRetractableDetector = null;

            if (this.OMObject is SALXT.IRetractableDetector)
            {
                XtRetractableDetector = (SALXT.IRetractableDetector)this.OMObject;
                RetractableDeviceState RetractableDeviceState = ConvertState(XtRetractableDetector.State);
                this.deviceState.ActualValue = RetractableDeviceState;
            }
            else if (this.OMObject is SALXT.IRetractableDevice)
            {
                XtRetractableDevice = (SALXT.IRetractableDevice)this.OMObject;
                RetractableDeviceState RetractableDeviceState = ConvertState(XtRetractableDevice.State);
                this.deviceState.ActualValue = RetractableDeviceState;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <inheritdoc />
        public virtual RetractableDeviceType DeviceType
        {
            // A device reporting Unknown here is left out of RetractableDeviceManager's device
            // list.
            get { return this.deviceType; }
        }

        /// <inheritdoc />
        public virtual IActualValue<bool> CanInsert
        {
            get
            {
                // Same refresh-then-return pattern as State, reading InsertAllowed.
                this.RefreshCanInsert();
                return this.canInsert;
            }
        }

        private void RefreshCanInsert()
        {
            SALXT.IRetractableDevice XtRetractableDevice = null;
            SALXT.IRetractableDetector XtRetractableDetector = null;

            if (this.OMObject is SALXT.IRetractableDetector)
            {
                XtRetractableDetector = (SALXT.IRetractableDetector)this.OMObject;
                this.canInsert.ActualValue = XtRetractableDetector.InsertAllowed;
            }
            else if (this.OMObject is SALXT.IRetractableDevice)
            {
                XtRetractableDevice = (SALXT.IRetractableDevice)this.OMObject;
                this.canInsert.ActualValue = XtRetractableDevice.InsertAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <inheritdoc />
        public virtual IActualValue<bool> CanRetract
        {
            get
            {
                // Same refresh-then-return pattern, reading RetractAllowed.
                this.RefreshCanRetract();
                return this.canRetract;
            }
        }

        private void RefreshCanRetract()
        {
            SALXT.IRetractableDevice XtRetractableDevice = null;
            SALXT.IRetractableDetector XtRetractableDetector = null;

            if (this.OMObject is SALXT.IRetractableDetector)
            {
                XtRetractableDetector = (SALXT.IRetractableDetector)this.OMObject;
                this.canRetract.ActualValue = XtRetractableDetector.RetractAllowed;
            }
            else if (this.OMObject is SALXT.IRetractableDevice)
            {
                XtRetractableDevice = (SALXT.IRetractableDevice)this.OMObject;
                this.canRetract.ActualValue = XtRetractableDevice.RetractAllowed;
            }
            else
            {
                throw new SALRetractableDeviceException("Object given is not a retractable device.");
            }
        }

        /// <inheritdoc />
        public virtual string Hint
        {
            get
            {
                // When the hint node is unavailable a fixed text is returned instead, so the
                // exception messages in Insert and Retract always have something to show in
                // parentheses.
                if (this.retractableDeviceHint.IsAvailable)
                {
                    return this.retractableDeviceHint.Message;
                }
                return "Hint is not available.";
            }
        }

        #endregion
    }
    #endregion
}
