/*
 * Wraps an instrument GIS port for SAL callers. Each member casts the base class's OMObject to
 * IGISPort and reads or drives it live, caching nothing. Instrument heater and valve enums are
 * translated into SAL enums, and any value outside the mapped cases raises
 * SALGasInjectionException. Open and Close drive the valve with a blocking call and skip it when
 * the valve already reports the requested end state. Failures are rethrown as
 * SALGasInjectionException with the original exception as the inner exception.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;
    using System;

    internal class OMObjectGisPort : ObjectModelObject
    {
        public OMObjectGisPort(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Read type of gas connected with this gis port
        /// </summary>
        public string GasType
        {
            get { return ((IGISPort)OMObject).GasType; }
        }

        /// <summary>
        /// Read physical location for this gis port
        /// </summary>
        public string PortName
        {
            get { return ((IGISPort)OMObject).Location; }
        }

        /// <summary>
        /// Folds the heater states into four SAL categories. NoTempFeedback and MaxPowerReached
        /// still count as regulating, and GISNotInstalled shares Unavailable with Error. Any heater
        /// value not listed throws instead of falling back to a default.
        /// </summary>
        public GisTemperatureControlState GetTemperatureControlState()
        {
            var heatState = ((IGISPort)OMObject).HeatState;

            switch (heatState)
            {
                case enGISHeaterState.HS_Regulating:
                case enGISHeaterState.HS_NoTempFeedback:
                case enGISHeaterState.HS_MaxPowerReached:
                    return GisTemperatureControlState.ActiveRegulating;
                case enGISHeaterState.HS_AtSetPoint:
                    return GisTemperatureControlState.ActiveAtSetPoint;
                case enGISHeaterState.HS_GISNotInstalled:
                case enGISHeaterState.HS_Error:
                    return GisTemperatureControlState.Unavailable;
                case enGISHeaterState.HS_Off:
                    return GisTemperatureControlState.Inactive;
                default:
                    throw new SALGasInjectionException(string.Format("Heater state '{0}' not supported", heatState));
            }
        }

        public void Open()
        {
            var gisPort = (IGISPort)OMObject;

            // Open throws at once when the valve is not controllable, whereas Close only waits and
            // warns.
            if (!gisPort.Valve.IsControllable)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            try
            {
                // The valve is commanded only when it is not already VS_Open, so a valve still in
                // VS_Opening is commanded again. CT_BlockingWait holds the caller until the call
                // completes.
                if (gisPort.ValveState != enGISValveState.VS_Open)
                {
                    gisPort.Valve.SetTargetValue(true, enCallType.CT_BlockingWait);
                }
            }
            catch (Exception exception)
            {
                // ValveState is read again here, so the message shows the state after the failed
                // call.
                throw new SALGasInjectionException(
                    string.Format("Cannot open GIS. Valve state={0}: {1}", gisPort.ValveState, exception.Message),
                    exception);
            }
        }

        public void Close()
        {
            var gisPort = (IGISPort)OMObject;

            // Controllability is checked twice with a one-second pause between the checks. If it
            // is still false, Close only logs a warning and goes on to the close attempt anyway.
            if (!gisPort.Valve.IsControllable)
            {
                Sleeping.Sleep(1000); // sleep for a while as the multi gis switches periodically to offline and enables the controllable flag
                if (!gisPort.Valve.IsControllable)
                {
                    SalLogger.LogWarning("GIS port valve is not controllable");
                }
            }

            try
            {
                if (gisPort.ValveState != enGISValveState.VS_Closed)
                {
                    gisPort.Valve.SetTargetValue(false, enCallType.CT_BlockingWait);
                }
            }
            catch (Exception exception)
            {
                throw new SALGasInjectionException(
                    string.Format("Cannot close GIS. Valve state={0}: {1}", gisPort.ValveState, exception.Message),
                    exception);
            }
        }

        public GisValveState GetState()
        {
            var gisPort = (IGISPort)OMObject;

            // Maps the four valve states one to one; any other enGISValveState value throws.
            switch (gisPort.ValveState)
            {
                case enGISValveState.VS_Closed:
                    return GisValveState.Close;
                case enGISValveState.VS_Closing:
                    return GisValveState.Closing;
                case enGISValveState.VS_Open:
                    return GisValveState.Open;
                case enGISValveState.VS_Opening:
                    return GisValveState.Opening;
                default:
                    throw new SALGasInjectionException(string.Format("Invalid Gas Valve State {0}",
                        gisPort.ValveState.ToString()));
            }
        }

        public long GetLifeTime()
        {
            return ((IGISPort)OMObject).LifeTime;
        }

        public long GetExpectedLifeTime()
        {
            // Returns ExpectedLifeTimeLeft, the remaining expected lifetime rather than a total.
            return ((IGISPort)OMObject).ExpectedLifeTimeLeft;
        }

        public double GetTemparure()
        {
            // Temperature must be an IControlItemFloat for this cast to succeed. The value is
            // returned as reported, with no conversion here.
            return ((IControlItemFloat)((IGISPort)OMObject).Temperature).Value;
        }
    }
}
