/*
 * Drives a GIS heater through its object model state control. Switching on reads the current
 * state, rejects Initializing and Heater_Short, and does nothing if the heater already counts as
 * active. Otherwise it sends an asynchronous On request and polls every 50 ms until the heater is
 * active, fails or times out. Switching off is a single synchronous request.
 */
using System;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class OMObjectGisHeater : ObjectModelObject
  {
    public OMObjectGisHeater(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
    }

    public void SetHeaterOn()
    {
      xTInstrument.IGISHeaterStateControl gisHeater = (xTInstrument.IGISHeaterStateControl)OMObject;
      xTInstrument.enGISHeaterState heaterState = gisHeater.Value;

      if (IsUnavailableHeatingState(heaterState))
      {
        throw new SALGasInjectionException(String.Format("Cannot set heater on in state '{0}'", heaterState));
      }

      if (! IsInActiveHeatingState(heaterState))
      {
        EnableHeater();

        bool heaterOnSet = false;
        int counterIn50msSteps = 0;
        // Unavailable states are checked before active ones on every poll, so Initializing or
        // Heater_Short fails at once.
        while (! heaterOnSet)
        {
          heaterState = gisHeater.Value;
          if (IsUnavailableHeatingState(heaterState))
          {
            throw new SALGasInjectionException(String.Format("Cannot set heater on in state '{0}'", heaterState));
          }

					if (IsInActiveHeatingState(heaterState))
					{
						heaterOnSet = true;
					}
					else
					{
						// The counter holds elapsed milliseconds in 50 ms steps. It first exceeds
						// 5000 after 101 sleeps (5050 ms), so the throw comes on the next poll.
						if(counterIn50msSteps > 5000)
						{
							throw new SALGasInjectionException(String.Format("Cannot set heater on in state '{0}'. Timeout {1}ms was reached. Microscope is probably down.", heaterState, 5000));
						}
						SAL.Sleeping.Sleep(50);
						counterIn50msSteps += 50;
					}
        }
      }
    }

    public void SetHeaterOff()
    {
      var heaterState = xTInstrument.enGISHeaterState.GISHeaterState_Heater_Off;
      LogObjectModelMethodCall("SetTargetValue", heaterState.ToString());
      ((xTInstrument.IGISHeaterStateControl)OMObject).SetTargetValue(heaterState, global::Common.enCallType.CT_SYNC_CALL);
    }

    private void EnableHeater()
    {
      var heaterState = xTInstrument.enGISHeaterState.GISHeaterState_On;
      // Asynchronous, unlike SetHeaterOff, which is why SetHeaterOn polls for the resulting state.
      LogObjectModelMethodCall("SetTargetValue", heaterState.ToString());
      ((xTInstrument.IGISHeaterStateControl)OMObject).SetTargetValue(heaterState, global::Common.enCallType.CT_ASYNC_CALL);
    }

    private bool IsInActiveHeatingState(xTInstrument.enGISHeaterState heaterState)
    {
      bool isInActiveState;
      // Standby, ready, nozzle temperature low and on all count as active; off, short and
      // initializing do not. Any other value throws, including during polling.
      switch (heaterState)
      {
        case xTInstrument.enGISHeaterState.GISHeaterState_At_Standby:
        case xTInstrument.enGISHeaterState.GISHeaterState_Heater_at_Ready:
        case xTInstrument.enGISHeaterState.GISHeaterState_Nozzle_Temperature_Low:
        case xTInstrument.enGISHeaterState.GISHeaterState_On:
          isInActiveState = true;
          break;

        case xTInstrument.enGISHeaterState.GISHeaterState_Heater_Off:
        case xTInstrument.enGISHeaterState.GISHeaterState_Heater_Short:
        case xTInstrument.enGISHeaterState.GISHeaterState_Initializing:
          isInActiveState = false;
          break;

        default:
          throw new SALGasInjectionException(String.Format("Unsupported heater state '{0}'", heaterState.ToString()));
      }

      return isInActiveState;
    }

    private bool IsUnavailableHeatingState(xTInstrument.enGISHeaterState heaterState)
    {
      return (heaterState == xTInstrument.enGISHeaterState.GISHeaterState_Initializing || heaterState == xTInstrument.enGISHeaterState.GISHeaterState_Heater_Short);
    }
  }
}
