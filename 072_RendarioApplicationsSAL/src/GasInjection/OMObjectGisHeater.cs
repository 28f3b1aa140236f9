/*
 * Drives a GIS heater object-model node between active and standby. Switching on sends a
 * synchronous Active request, then polls the heater every 50 ms until it reports an active heating
 * state. It fails at once on Invalid or NoNeedle and otherwise after about five seconds. Switching
 * off sends an asynchronous Standby request and neither checks nor waits for the result.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectGisHeater : ObjectModelObject
    {
        #region constants

        /// <summary>
        /// Upper bound for the polling in SetHeaterOn, counted in 50 ms steps.
        /// </summary>
        private const int HeaterStateChangeTimeoutMs = 5000;

        #endregion

        #region constructors

        public OMObjectGisHeater(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region heater methods

        public void SetHeaterOn()
        {
            var targetGisHeaterState = (IGISHeaterStateControl)OMObject;
            var gasHeaterState = targetGisHeaterState.Value;

            // A heater without a needle or in an invalid state is refused before any request is
            // sent.
            if (IsUnavailableHeatingState(gasHeaterState))
            {
                throw new SALGasInjectionException(string.Format("Cannot set heater on in state '{0}'", gasHeaterState));
            }

            // A heater already in an active heating state is left alone, so no request is sent and
            // no polling happens.
            if (!IsInActiveHeatingState(gasHeaterState))
            {
                EnableHeater();
                bool activeHeaterStateReached = false;
                int stateChangeDelayMs = 0;
                while (!activeHeaterStateReached)
                {
                    gasHeaterState = targetGisHeaterState.Value;

                    if (IsUnavailableHeatingState(gasHeaterState))
                    {
                        throw new SALGasInjectionException(string.Format("Cannot set heater on in state '{0}'", gasHeaterState));
                    }

                    if (IsInActiveHeatingState(gasHeaterState))
                    {
                        activeHeaterStateReached = true;
                    }
                    else
                    {
                        // The counter grows by 50 after each sleep, so the check first passes
                        // after 101 sleeps (5050 ms). The next poll that is still not active
                        // throws, about 5.05 s after enabling.
                        if (stateChangeDelayMs > HeaterStateChangeTimeoutMs)
                        {
                            throw new SALGasInjectionException(string.Format("Cannot set heater on in state '{0}'. Timeout {1}ms was reached. Microscope is probably down.", gasHeaterState, HeaterStateChangeTimeoutMs));
                        }

                        Sleeping.Sleep(50);
                        stateChangeDelayMs += 50;
                    }
                }
            }
        }

        /// <summary>
        /// Uses an asynchronous call and returns at once, so the heater may still be active when
        /// this returns.
        /// </summary>
        public void SetHeaterOff()
        {
            const enGISHeaterState stateToSet = enGISHeaterState.enGISHeaterState_Standby;

            LogObjectModelMethodCall("SetTargetValue", stateToSet.ToString());
            ((IGISHeaterStateControl)OMObject).SetTargetValue(stateToSet, enCallType.enCallType_Asynchronous);
        }

        private void EnableHeater()
        {
            const enGISHeaterState stateToSet = enGISHeaterState.enGISHeaterState_Active;

            LogObjectModelMethodCall("SetTargetValue", stateToSet.ToString());
            ((IGISHeaterStateControl)OMObject).SetTargetValue(stateToSet, enCallType.enCallType_Synchronous);
        }

        /// <summary>
        /// NoGasFlow, Heating and CoolingDown count as active, so the on-poll stops as soon as the
        /// heater has accepted the request, not when it reaches temperature. Any value outside
        /// these seven throws, which ends the polling in SetHeaterOn.
        /// </summary>
        private bool IsInActiveHeatingState(enGISHeaterState heaterState)
        {
            switch (heaterState)
            {
                case enGISHeaterState.enGISHeaterState_Active:
                case enGISHeaterState.enGISHeaterState_NoGasFlow:
                case enGISHeaterState.enGISHeaterState_Heating:
                case enGISHeaterState.enGISHeaterState_CoolingDown:
                    return true;
                case enGISHeaterState.enGISHeaterState_Invalid:
                case enGISHeaterState.enGISHeaterState_Standby:
                case enGISHeaterState.enGISHeaterState_NoNeedle:
                    return false;
                default:
                    throw new SALGasInjectionException(String.Format("Unsupported heater state '{0}'", heaterState.ToString()));
            }
        }

        private bool IsUnavailableHeatingState(enGISHeaterState heaterState)
        {
            return heaterState == enGISHeaterState.enGISHeaterState_Invalid ||
                    heaterState == enGISHeaterState.enGISHeaterState_NoNeedle;
        }
        #endregion
    }
}
