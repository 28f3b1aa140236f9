/*
 * Wraps a gas injection needle object of the instrument server: it inserts and retracts the needle
 * and reports its state as the common NeedleState type. Insert and Retract cast the underlying
 * object to the needle control interface and return false at once if the needle already has the
 * target state. Otherwise they wait for the needle to become controllable and then request the new
 * state asynchronously. Their result is true when the request was accepted, and for Insert also
 * when the server reports a timeout. ConvertNeedleState serves both GetState and the state changed
 * event.
 */
using System;
using Rendario.Common;
using Common;
using Rendario.Applications.SAL.Metadata;
using xTInstrument;
using Rendario.Common.Metadata;


namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectGisNeedle : Rendario.Applications.SAL.Infrastructure.ObjectModelObject
    {
        #region Event handling

        /// <summary>
        /// Raised from OnOnValueChanged with the converted state; a server state outside the
        /// mapping makes the conversion throw instead.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<Rendario.Common.Metadata.NeedleState>> OnStateChanged;

        private void OnOnValueChanged(enGISNeedleState state)
        {
            if (OnStateChanged != null) OnStateChanged(this, new Rendario.EventArgs<Rendario.Common.Metadata.NeedleState>(ConvertNeedleState(state)));
        }

        #endregion

        /// <summary>
        /// Compared against COMException.ErrorCode; the unchecked cast keeps the value as a
        /// negative int so the comparison matches.
        /// </summary>
        private const int SERVER_E_TIMEOUT = unchecked((int)0x80040841);
        /// <summary>
        /// Number of waits before the final controllability check; with ControlAccessWaitTime this
        /// gives up to about three seconds.
        /// </summary>
        private const int CheckControlAccessTimes = 3;
        private const int ControlAccessWaitTime = 1000;                 // ms

        public bool Insert()
        {
            bool done = false;
            IGISNeedleStateControl gisNeedle = (IGISNeedleStateControl)OMObject;
            // An already inserted needle returns false without contacting the server.
            if (gisNeedle.Value != enGISNeedleState.enGISNeedleInserted)
            {
                // because xT can set control false in conflictive situations wait some time when not controllable            
                for (int i = 0; i <= CheckControlAccessTimes; i++)
                {
                    // Iterations 0 to 2 sleep while the needle is not controllable, and the first
                    // controllable check breaks out; at iteration 3 a needle that is still not
                    // controllable throws.
                    if (!gisNeedle.IsControllable && i < CheckControlAccessTimes)
                    {
                        Sleeping.Sleep(ControlAccessWaitTime);
                    }
                    else if (gisNeedle.IsControllable || i < CheckControlAccessTimes)
                    {
                        break;
                    }
                    else
                    {
                        throw new SALGasInjectionException("GIS needle is not controllable");
                    }
                }

                try
                {
                    // ctAsync sends the request without waiting for the move, so true means the
                    // request was accepted, not that the needle is in.
                    gisNeedle.SetTargetValue(enGISNeedleState.enGISNeedleInserted, enCallType.ctAsync);
                    done = true;
                }
                catch (System.Runtime.InteropServices.COMException saCe)
                {
                    // A server timeout counts as success; any other COM error is rethrown.
                    if (saCe.ErrorCode == SERVER_E_TIMEOUT)
                    {
                        // ignore this error (this is a recoverable error situation)
                        SalLogger.Log("Server reports GIS needle insert timeout (recoverable)");
                        done = true;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return done;
        }

        public bool Retract()
        {
            bool done = false;
            IGISNeedleStateControl gisNeedle = (IGISNeedleStateControl)OMObject;

            // An already retracted needle returns false without a request.
            if (gisNeedle.Value != enGISNeedleState.enGISNeedleRetracted)
            {
                // because xT can set control false in conflictive situations wait some time when not controllable                        
                for (int i = 0; i <= CheckControlAccessTimes; i++)
                {
                    // Same wait pattern as Insert: up to three 1000 ms sleeps, then an exception
                    // if the needle is still not controllable.
                    if (!gisNeedle.IsControllable && i < CheckControlAccessTimes)
                    {
                        Sleeping.Sleep(ControlAccessWaitTime);
                    }
                    else if (gisNeedle.IsControllable || i < CheckControlAccessTimes)
                    {
                        break;
                    }
                    else
                    {
                        throw new SALGasInjectionException("GIS needle is not controllable");
                    }
                }
                
                try
                {
                    gisNeedle.SetTargetValue(enGISNeedleState.enGISNeedleRetracted, enCallType.ctAsync);
                    done = true;
                }
                catch (System.Runtime.InteropServices.COMException saCe)
                {
                    // Unlike Insert, a timeout here is only logged and then rethrown like every
                    // other COM error.
                    if (saCe.ErrorCode == SERVER_E_TIMEOUT)
                    {
                        SalLogger.Log("Server reports GIS needle retract timeout (recoverable)");
                    }
                    throw;
                }
            }

            return done;
        }

        public Rendario.Common.Metadata.NeedleState GetState()
        {
            IGISNeedleStateControl gisNeedle = (IGISNeedleStateControl)OMObject;

            return ConvertNeedleState(gisNeedle.Value);
        }

        /// <summary>
        /// Six server states map one to one; any other value throws SALGasInjectionException naming
        /// it.
        /// </summary>
        private static Rendario.Common.Metadata.NeedleState ConvertNeedleState(xTInstrument.enGISNeedleState serverNeedleState)
        {
            switch (serverNeedleState)
            {
                case enGISNeedleState.enGISNeedleRegulating:
                    return NeedleState.Regulating;
                case enGISNeedleState.enGISNeedleInserted:
                    return NeedleState.Inserted;
                case enGISNeedleState.enGISNeedleProcessing:
                    return NeedleState.Processing;
                case enGISNeedleState.enGISNeedleNotInserted:
                    return NeedleState.NotInserted;
                case enGISNeedleState.enGISNeedleRetracted:
                    return NeedleState.Retracted;
                case enGISNeedleState.enGISNeedleLimitExceeded:
                    return NeedleState.LimitExceeded;
                default:
                    throw new SALGasInjectionException(string.Format("Unsupported GIS needle state '{0}'", serverNeedleState.ToString()));
            }
        }
    }
}
