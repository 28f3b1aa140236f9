/*
 * Wraps a gas injection port object of the instrument server: it reads the port's gas, location,
 * heater, valve, lifetime and temperature values and opens or closes its valve. Each member casts
 * the underlying object to the port interface on every call. Server enumerations are mapped to the
 * common GisTemperatureControlState and GisValveState types, and unmapped values throw
 * SALGasInjectionException. Open and Close send an asynchronous valve request only when the valve
 * is not already in the target state.
 */
using System;
using Rendario.Common;
using xTInstrument;
using Common;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectGisPort: Rendario.Applications.SAL.Infrastructure.ObjectModelObject
    {
        public OMObjectGisPort(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {            
        }

        public string GasType
        {
            get
            {
                return ((IGISPort)OMObject).GasType;
            }
        }

        public string PortName
        {
            get
            {
                // PortName reports the server's Location value.
                return ((IGISPort)OMObject).Location;
            }
        }

        /// <summary>
        /// Counter-acting, suppressed and limit-exceeded heaters all count as actively regulating;
        /// none and unknown count as unavailable.
        /// </summary>
        public GisTemperatureControlState GetTemperatureControlState()
        {
            enGISHeaterState serverState = ((IGISPort)OMObject).HeatState;
            switch (serverState)
            {
                case enGISHeaterState.enHeaterCounterActing:
                case enGISHeaterState.enHeaterSuppressed:
                case enGISHeaterState.enHeaterActiveLimitExceeded:
                    return GisTemperatureControlState.ActiveRegulating;
                case enGISHeaterState.enHeaterActiveAtSetpoint:
                    return GisTemperatureControlState.ActiveAtSetPoint;
                case enGISHeaterState.enHeaterState_NONE:
                case enGISHeaterState.enHeaterState_UNKNOWN:
                    return GisTemperatureControlState.Unavailable;
                case enGISHeaterState.enHeaterOff:
                    return GisTemperatureControlState.Inactive;
                default:
                    throw new SALGasInjectionException(string.Format("Heater state '{0}' not supported", serverState));
            }
        }

        public void Open()
        {
            IGISPort gasPort = (IGISPort)OMObject;
            // Open refuses at once when the valve is not controllable, without the wait that Close
            // performs.
            if (!gasPort.Valve.IsControllable)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            try
            {
                if (gasPort.ValveState != enGISValveState.enGISValveOpened)
                {
                    // true requests the open state asynchronously, so the valve may still be
                    // opening when the method returns.
                    gasPort.Valve.SetTargetValue(true, enCallType.ctAsync);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is wrapped with the current valve state and the inner message, and
                // the original is kept as the inner exception.
                throw new SALGasInjectionException(string.Format("Cannot open GIS. Valve state={0}: {1}", gasPort.ValveState, ex.Message), ex);
            }
        }

        public void Close()
        {
            IGISPort gasPort = (IGISPort)OMObject;
            const int WaitControllable = 1000;// ms
            
            // because xT can set control false in conflictive situations wait some time when not controllable
            if (!gasPort.Valve.IsControllable)
            {
                // Waits once for 1000 ms; if the valve is still not controllable, it only logs a
                // warning and tries to close anyway, so any failure surfaces from the catch below.
                Sleeping.Sleep(WaitControllable);

                if (!gasPort.Valve.IsControllable)
                {
                    Rendario.Applications.SAL.SalLogger.LogWarning("GIS port valve is not controllable");
                }
            }

            try
            {
                if (gasPort.ValveState != enGISValveState.enGISValveClosed)
                {
                    // false requests the closed state, also asynchronously.
                    gasPort.Valve.SetTargetValue(false, enCallType.ctAsync);
                }
            }
            catch (Exception ex)
            {
                throw new SALGasInjectionException(string.Format("Cannot close GIS. Valve state={0}: {1}", gasPort.ValveState, ex.Message), ex);
            }
        }

        public GisValveState GetState()
        {
            IGISPort gasPort = (IGISPort)OMObject;
            // Only opening, unknown, closed and opened are mapped; any other value throws.
            switch (gasPort.ValveState)
            {
                case enGISValveState.enGISValveOpening:
                    return GisValveState.Opening;
                case enGISValveState.enGISValveUnknown:
                    return GisValveState.Undefined;                
                case enGISValveState.enGISValveClosed:
                    return GisValveState.Closed;
                case enGISValveState.enGISValveOpened:
                    return GisValveState.Open;                    
                default:
                    throw new SALGasInjectionException(string.Format("Invalid Gas Valve State {0}", gasPort.ValveState.ToString()));
            }
        }

        public long GetLifeTime()
        {
            return ((IGISPort)OMObject).LifeTime;
        }

        public long GetExpectedLifeTime()
        {
            // Returns the server's remaining expected lifetime rather than a total.
            return ((IGISPort)OMObject).ExpectedLifeTimeLeft;
        }        

        public double GetTemparure()
        {
            return ((IGISPort)OMObject).Temperature.Value;            
        }
    }
}
