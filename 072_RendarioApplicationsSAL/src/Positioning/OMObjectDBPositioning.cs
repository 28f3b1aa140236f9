using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System.Runtime.InteropServices;
using System.Threading;
using System;

using EventArgs = System.EventArgs;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    ///     Object model wrapper of Positioning representing it to the <see cref="Position">POD</see>.
    /// </summary>
    internal class OMObjectDBPositioning : ObjectModelObject
    {
        //member variable for events
        private event EventHandler<Rendario.EventArgs<Position>> stageMoved;

        /// <summary>
        /// Return the server's representation of positioning's state.
        /// </summary>
        public enPositioningState State
        {
            get { return ((IDBPositioning)OMObject).State; }
        }

        /// <summary>
        /// the constructor.
        /// </summary>
        public OMObjectDBPositioning(ISessionInformation sessionInfo, string objectName, IWritableAxes writableAxis)
            : base(sessionInfo, objectName)
        {
            // The limits are read once at construction and never refreshed. Axes missing from the
            // server mask stay unset in the result.
            Position upperLimit = PositionHelper.GetPosition(((IDBPositioning)OMObject).StageDetails.UpperLimits, writableAxis.ActualValue);
            Position lowerLimit = PositionHelper.GetPosition(((IDBPositioning)OMObject).StageDetails.LowerLimits, writableAxis.ActualValue);

            // The order matters here: the lower limit is the first argument and the upper limit
            // the second.
            RawStagePositionLimits = new Limits<Position>(lowerLimit, upperLimit);
        }

        /// <summary>
        /// Gets the raw stage-limits.
        /// </summary>
        public Limits<Position> RawStagePositionLimits { get; private set; }

        void positioning_OnPositionChanged(Rendario.XT.Instrument.gen.enCoordinateSystemType System,
                                           double x,
                                           double y,
                                           double z,
                                           double r,
                                           double t)
        {
            // Only raw-coordinate updates are forwarded; changes reported in other coordinate
            // systems are dropped.
            if (System.Equals(enCoordinateSystemType.Raw))
            {
                if (stageMoved != null)
                {
                    // The handlers run on a thread-pool thread, so the server callback does not
                    // wait for subscribers. The position is built from the raw values with each
                    // quantity's default unit.
                    ThreadPool.QueueUserWorkItem(OnStageMoved, new Position(new Length(x), new Length(y), new Length(z), new Angle(r), new Angle(t)));
                }
            }
        }

        void OnStageMoved(object o)
        {
            // The handler is checked again here, because subscribers may have left before the
            // queued work item ran.
            EventHandler<Rendario.EventArgs<Position>> localHandler = stageMoved;
            if (localHandler != null)
                localHandler(this, new Rendario.EventArgs<Position>((Position)o));
        }

        /// <summary>
        /// Stop positioning movements.
        /// </summary>
        public void StopMoving(bool isEmergencyStop)
        {
            // The call is logged before it is made, so it is recorded even if it fails.
            LogObjectModelMethodCall("StopMoving", isEmergencyStop.ToString());

            try
            {
                ((IDBPositioning)OMObject).StopMoving(isEmergencyStop);
            }
            // Well Done! Now you can catch a ComException where the StopMoving method throws one.
            catch (COMException e)
            {
                // Only COM errors are wrapped; the COM message is kept as the SAL message.
                throw new SALPositioningException(e.Message, e);
            }
        }

        /// <summary>
        /// Calls the vendor API to home all axes independently of the needs of the stage.
        /// </summary>
        public void HomeAllAxes()
        {
            LogObjectModelMethodCall("HomeAllAxes");

            // The call is Blocking, so this returns only when homing has finished or failed.
            try
            {
                ((IDBPositioning)OMObject).HomeAllAxes(enCallType.Blocking);
            }
            // Well Done! Now you can catch a ComException where the HomeAllAxes method throws one.
            catch (COMException e)
            {
                throw new SALPositioningException(e.Message, e);
            }
        }

        /// <summary>
        /// Method to home one or more axes.
        /// </summary>
        public void HomeAxes(StageAxisMask axesMask)
        {
            LogObjectModelMethodCall("HomeAxes");

            // The SAL mask is mapped to the server mask, and the call blocks until the chosen axes
            // are homed.
            try
            {
                ((IDBPositioning)OMObject).HomeAxes(StageAxisHelper.GetServerAxisMask(axesMask), enCallType.Blocking);
            }
            // Well Done! Now you can catch a ComException where the HomeAxes method throws one.
            catch (COMException e)
            {
                throw new SALPositioningException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Calls the vendor API to reset the system state. Some situations can lead to such state that even the AUTOHome routine is not functional any more. This specific state is reported by the stage-controlling software via an alarm. To fix this problem this command can be performed. This will acknowledge the alarm and will reset as far as possible the system state so that the stage is homable again.
        /// </summary>
        public void AcknowledgeTouchAlarm()
        {
            LogObjectModelMethodCall("AcknowledgeTouchAlarm");

            try
            {
                ((IDBPositioning)OMObject).AcknowledgeTouchAlarm();
            }
            // Well Done! Now you can catch a ComException where the AcknowledgeTouchAlarm method throws one.
            catch (COMException e)
            {
                throw new SALPositioningException(e.Message, e);
            }
        }
    }
}
