/*
 * Exposes stage positioning on the server IDBPositioning object: its state, raw stage limits,
 * stop, homing and touch-alarm acknowledgement. The constructor reads the server's upper and lower
 * stage limits and stores them as RawStagePositionLimits. Each command logs the call and then
 * forwards it, turning a COMException into SALPositioningException with the original kept as the
 * inner exception. Position-change callbacks in the user coordinate system are re-raised as
 * stageMoved on a thread-pool thread.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using System;
using System.Threading;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal partial class OMObjectDBPositioning : ObjectModelObject
    {
        #region members

        private event EventHandler<EventArgs<Position>> stageMoved;

        public enPositioningState State => ((IDBPositioning)OMObject).State;

        #endregion

        public OMObjectDBPositioning(ISessionInformation sessionInfo, string objectName, IWritableAxes writableAxis)
            : base(sessionInfo, objectName)
        {
            // Both limits are converted with PositionHelper.GetPosition, which keeps only the axes
            // flagged in each limit's own AxesMask. The lower limit is passed first to the Limits
            // constructor.
            Position upVal = PositionHelper.GetPosition(((IDBPositioning) OMObject).StageDetails.UpperLimits, writableAxis.ActualValue);
            Position lowVal = PositionHelper.GetPosition(((IDBPositioning)OMObject).StageDetails.LowerLimits, writableAxis.ActualValue);
            RawStagePositionLimits = new Limits<Position>(lowVal, upVal);
        }

        public Limits<Position> RawStagePositionLimits { get; private set; }

        private void positioning_OnPositionChanged(enCoordinateSystemType System, double x, double y, double z, double r, double t)
        {
            // Callbacks for any other coordinate system are dropped, so subscribers only see
            // user-coordinate positions.
            if (System.Equals(enCoordinateSystemType.kUserCoordinateSystem))
            {
                if (stageMoved != null)
                {
                    // The subscriber check avoids building a Position when nobody listens. Queuing
                    // on the thread pool runs the handlers off the thread that delivered the
                    // server callback.
                    ThreadPool.QueueUserWorkItem(OnStageMoved, new Position(new Length(x), new Length(y), new Length(z), new Angle(r), new Angle(t)));
                }
            }
        }

        private void OnStageMoved(object o)
        {
            // The event is read again here because a handler may have been removed while the work
            // item waited in the queue.
            EventHandler<EventArgs<Position>> handler = stageMoved;
            if (handler != null)
            {
                handler(this, new EventArgs<Position>((Position)o));
            }
        }

        #region public methods

        public void StopMoving(bool isEmergencyStop)
        {
            LogObjectModelMethodCall("StopMoving", isEmergencyStop.ToString());

            try
            {
                ((IDBPositioning)OMObject).StopMoving(isEmergencyStop);
            }
            catch (COMException ex)
            {
                // Only COMException is translated; any other exception from the server call passes
                // through unchanged.
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        public void HomeAllAxes()
        {
            LogObjectModelMethodCall("HomeAllAxes");
            // NOTE: For now, this function is blocking with synchronous call.
            try
            {
                ((IDBPositioning)OMObject).HomeAllAxes(enCallType.kSynchronous);
            }
            catch (COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        public void HomeAxes(StageAxisMask axesMask)
        {
            LogObjectModelMethodCall("HomeAxes");

            // NOTE: For now, this function is blocking with synchronous call.
            try
            {
                ((IDBPositioning)OMObject).HomeAxes(StageAxisHelper.GetServerAxisMask(axesMask), enCallType.kSynchronous);
            }
            catch (COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        public void AcknowledgeTouchAlarm()
        {
            LogObjectModelMethodCall("AcknowledgeTouchAlarm");
            try
            {
                ((IDBPositioning)OMObject).AcknowledgeTouchAlarm();
            }
            catch (COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        #endregion
    }
}
