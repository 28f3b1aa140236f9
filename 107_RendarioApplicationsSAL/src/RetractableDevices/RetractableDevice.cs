/*
 * Models a retractable device as an in-memory two-state machine. It starts Retracted with
 * CanInsert true, CanRetract false and Hint "offline". Insert and Retract switch the state and the
 * two permission flags together, and each throws if the device is already in the target state. All
 * three values are observable, and their change events fire only when a value really changes.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableDevice : IRetractableDevice
    {
        ActualValueImpl<bool> canRetract = new ActualValueImpl<bool>();
        ActualValueImpl<bool> canInsert = new ActualValueImpl<bool>();
        ActualValueImpl<RetractableDeviceState> deviceState = new ActualValueImpl<RetractableDeviceState>();

        public RetractableDevice(ISessionInformation sessionInfo, RetractableDeviceType deviceType)
        {
            DeviceType = deviceType;
            deviceState.ActualValue = RetractableDeviceState.Retracted;
            canInsert.ActualValue = true;
            Hint = "offline";
        }

        public void Insert()
        {
            // Only the state is checked; the CanInsert flag does not guard this call.
            if (deviceState.ActualValue == RetractableDeviceState.Inserted)
                throw new InvalidOperationException($"Cannot insert retractable device {DeviceType}; insert is not allowed by the platform ({Hint}).");

            // CanInsert is cleared before the state changes, so a handler of the state event
            // already sees insertion blocked.
            canInsert.ActualValue = false;
            deviceState.ActualValue = RetractableDeviceState.Inserted;
            canRetract.ActualValue = true;            
        }

        public void Retract()
        {
            if(deviceState.ActualValue == RetractableDeviceState.Retracted)
                throw new InvalidOperationException($"Cannot retract retractable device {DeviceType}; retract is not allowed by the platform ({Hint}).");
            // Mirrors Insert: retract is blocked first, then the state flips, then insert is
            // allowed again.
            canRetract.ActualValue = false;
            deviceState.ActualValue = RetractableDeviceState.Retracted;
            canInsert.ActualValue = true;                      
        }               
        
        public IActualValue<RetractableDeviceState> State
        {
            get { return deviceState; }
            // Copies only the incoming ActualValue into the existing object, so handlers already
            // attached to State stay attached and get the event.
            set { deviceState.ActualValue = value.ActualValue; }
        }

        public RetractableDeviceType DeviceType { get; set; }

        public IActualValue<bool> CanInsert
        {
            get { return canInsert; }
            set { canInsert.ActualValue = value.ActualValue; }
        }
        public IActualValue<bool> CanRetract
        {
            get { return canRetract; }
            set { canRetract.ActualValue = value.ActualValue; }
        }
        public string Hint { get; set; }      


 
        /// <summary>
        /// Raises ActualValueChanged only when Equals reports a new value. Example: canRetract
        /// starts at false, so setting false stays silent and setting true fires.
        /// </summary>
        private class ActualValueImpl<T> : IActualValue<T>
        {
            T actualValue;
            public bool IsAvailable => true;
            public event EventHandler<EventArgs<T>> ActualValueChanged;
            public T ActualValue
            {
                get { return actualValue; }
                set
                {
                    if (!actualValue.Equals(value))
                    {
                        actualValue = value;
                        ActualValueChanged?.Invoke(this, new EventArgs<T>(actualValue));
                    }
                }
            }
        }
    }
}
