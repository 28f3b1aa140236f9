/*
 * Wraps a GIS needle object-model node. It inserts or retracts the needle with asynchronous
 * requests after waiting up to about three seconds for control access, reads its state, and
 * converts server needle states to NeedleState. Insert and Retract return true once a request was
 * sent and false when the needle already sits in the target state. A server timeout error counts
 * as success on insert but is rethrown on retract.
 */
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectGisNeedle : ObjectModelObject
    {
        public OMObjectGisNeedle(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public event EventHandler<EventArgs<NeedleState>> OnStateChanged;

        /// <summary>
        /// Converts before raising, so an unsupported server state throws here instead of reaching
        /// subscribers.
        /// </summary>
        private void OnOnValueChanged(enGISNeedleState state)
        {
            OnStateChanged?.Invoke(this, new EventArgs<NeedleState>(ConvertNeedleState(state)));
        }

        /// <summary>
        /// Compared with COMException.ErrorCode to recognise a server timeout.
        /// </summary>
        private const int SERVER_E_TIMEOUT = -2147219391;
        /// <summary>
        /// Three waits of 1000 ms give the needle about three seconds to become controllable before
        /// a final check.
        /// </summary>
        private const int CheckControlAccessTimes = 3;
        private const int ControlAccessWaitTime = 1000;

        public bool Insert()
        {
            bool needleInserted = false;
            var omNeedle = (IGISNeedleStateControl)OMObject;
            if (omNeedle.Value != enGISNeedleState.enGISNeedleState_Inserted)
            {
                // Runs for i = 0 to 3. For i below 3 an uncontrollable needle causes a one-second
                // sleep; a controllable one breaks out at once. At i = 3 the needle is checked
                // once more and the method throws if it is still not controllable.
                for (int i = 0; i <= CheckControlAccessTimes; i++)
                {
                    if (!omNeedle.IsControllable && i < CheckControlAccessTimes)
                    {
                        Sleeping.Sleep(ControlAccessWaitTime);
                        continue;
                    }
                    if (omNeedle.IsControllable || i < CheckControlAccessTimes)
                        break;
                    throw new SALGasInjectionException("GIS needle is not controllable");
                }
                try
                {
                    // The request is asynchronous, so true means the request was accepted, not
                    // that the needle has arrived.
                    omNeedle.SetTargetValue(enGISNeedleState.enGISNeedleState_Inserted, enCallType.enCallType_Asynchronous);
                    needleInserted = true;
                }
                catch (COMException e)
                {
                    // A server timeout on insert counts as success. Any other COMException is
                    // rethrown.
                    if (e.ErrorCode == SERVER_E_TIMEOUT)
                    {
                        needleInserted = true;
                        SalLogger.Log("Server reports GIS needle insert timeout (recoverable)");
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
            // False only when the needle already reported Inserted and nothing was sent.
            return needleInserted;
        }

        public bool Retract()
        {
            bool needleRetracted = false;
            var omNeedle = (IGISNeedleStateControl)OMObject;
            if (omNeedle.Value != enGISNeedleState.enGISNeedleState_Retracted)
            {
                // Same three-second control-access wait as Insert.
                for (int i = 0; i <= CheckControlAccessTimes; i++)
                {
                    if (!omNeedle.IsControllable && i < CheckControlAccessTimes)
                    {
                        Sleeping.Sleep(ControlAccessWaitTime);
                        continue;
                    }
                    if (omNeedle.IsControllable || i < CheckControlAccessTimes)
                        break;
                    throw new SALGasInjectionException("GIS needle is not controllable");
                }
                try
                {
                    // Asynchronous like Insert; true means the request was sent.
                    omNeedle.SetTargetValue(enGISNeedleState.enGISNeedleState_Retracted, enCallType.enCallType_Asynchronous);
                    needleRetracted = true;
                }
                catch (COMException e)
                {
                    // Unlike Insert, every COMException on retract is rethrown, including a timeout,
                    // which is only logged first.
                    if (e.ErrorCode == SERVER_E_TIMEOUT)
                        SalLogger.Log("Server reports GIS needle retract timeout (recoverable)");
                    throw;
                }
            }
            return needleRetracted;
        }

        /// <summary>
        /// Throws through ConvertNeedleState when the server reports a state with no mapping.
        /// </summary>
        public NeedleState GetState()
        {
            return ConvertNeedleState(((IGISNeedleStateControl)OMObject).Value);
        }

        /// <summary>
        /// Maps the six known server states one to one; any other server value throws
        /// SALGasInjectionException.
        /// </summary>
        private static NeedleState ConvertNeedleState(enGISNeedleState serverNeedleState)
        {
            NeedleState needleState;

            switch (serverNeedleState)
            {
                case enGISNeedleState.enGISNeedleState_NoControlAccess:
                    needleState = NeedleState.NoControlAccess;
                    break;
                case enGISNeedleState.enGISNeedleState_Inserted:
                    needleState = NeedleState.Inserted;
                    break;
                case enGISNeedleState.enGISNeedleState_Unknown:
                    needleState = NeedleState.Unknown;
                    break;
                case enGISNeedleState.enGISNeedleState_Failure:
                    needleState = NeedleState.Failure;
                    break;
                case enGISNeedleState.enGISNeedleState_Retracted:
                    needleState = NeedleState.Retracted;
                    break;
                case enGISNeedleState.enGISNeedleState_Retracting:
                    needleState = NeedleState.Retracting;
                    break;
                default:
                    throw new SALGasInjectionException(String.Format("Unsupported GIS needle state '{0}'", serverNeedleState.ToString()));
            }
            return needleState;
        }
    }
}
