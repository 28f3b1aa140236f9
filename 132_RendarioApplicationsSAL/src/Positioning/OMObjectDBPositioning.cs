namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using System.Threading;
    using global::Common;
    using Rendario.Common.Quantities;
    using xTInstrument;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Wrapper around the stage positioning object; every device command maps COM failures to
    /// SALPositioningException.
    /// </summary>
    internal class OMObjectDBPositioning : ObjectModelObject
    {
        #region events

        /// <summary>
        /// Occurs when stage moved.
        /// </summary>
        private event EventHandler<EventArgs<Position>> stageMoved;

        public enPositioningState State
        {
            get
            {
                return ((IDBPositioning)this.OMObject).State;
            }
        }

        #endregion events

        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectDBPositioning" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Full name of the object model object.</param>
        /// <param name="writableAxis">Writable axis</param>
        public OMObjectDBPositioning(ISessionInformation sessionInfo, string objectName, IWritableAxes writableAxis)
            : base(sessionInfo, objectName)
        {
            // The limits are read once at construction and are not refreshed afterwards.
            var upperPositionLimits = ((IDBPositioning)this.OMObject).StageDetails.UpperLimits;
            // Limits keep only the axes present in the server mask.
            var upperLimit = PositionHelper.GetPosition(upperPositionLimits, writableAxis.ActualValue);

            var lowerPositionLimits = ((IDBPositioning)this.OMObject).StageDetails.LowerLimits;
            var lowerLimit = PositionHelper.GetPosition(lowerPositionLimits, writableAxis.ActualValue);

            this.RawStagePositionLimits = new Limits<Position>(lowerLimit, upperLimit);
        }

        /// <summary>
        /// Gets the raw position limits of the stage in specimen coordinate system. Values are in microscope specimen coordinate system.
        /// </summary>
        public Limits<Position> RawStagePositionLimits { get; private set; }

        /// <summary>
        /// Called when position changed.
        /// </summary>
        /// <param name="System">The coordinate system.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="r">The r.</param>
        /// <param name="t">The t.</param>
        private void positioning_OnPositionChanged(enCoordinateSystemType System, double x, double y, double z, double r, double t)
        {
            // Only raw coordinate system updates are forwarded; other systems are dropped.
            if (System.Equals(enCoordinateSystemType.enCoordinateSystem_Raw) && (this.stageMoved != null))
            {
                // Subscribers are notified on a thread pool thread, not on the object model
                // callback thread.
                ThreadPool.QueueUserWorkItem(this.OnStageMoved, new Position(new Length(x), new Length(y), new Length(z), new Angle(r), new Angle(t)));
            }
        }

        /// <summary>
        /// Called when [stage moved].
        /// </summary>
        /// <param name="o">The o.</param>
        private void OnStageMoved(object o)
        {
            var handler = this.stageMoved;
            if (handler != null)
            {
                handler(this, new EventArgs<Position>((Position)o));
            }
        }

        /// <summary>
        /// Stops all movements
        /// </summary>
        /// <param name="isEmergencyStop">If the emergency Stop flag is true then field emission is fused otherwise
        /// the field emission is only switched off.</param>
        public void StopMoving(bool isEmergencyStop)
        {
            this.LogObjectModelMethodCall("StopMoving", isEmergencyStop.ToString());

            try
            {
                ((IDBPositioning)this.OMObject).StopMoving(isEmergencyStop);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Moves all axes to home position
        /// </summary>
        public void HomeAllAxes()
        {
            this.LogObjectModelMethodCall("HomeAllAxes");

            // Issued asynchronously, so this returns before homing finishes; the State property
            // can be used to follow progress.
            try
            {
                ((IDBPositioning)this.OMObject).HomeAllAxes(enCallType.enCALLTYPE_ASYNC);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Moves specified axes to home position
        /// </summary>
        /// <param name="axesMask">Mask for specifing axes to be homed</param>
        public void HomeAxes(StageAxisMask axesMask)
        {
            this.LogObjectModelMethodCall("HomeAxes");

            // Same as HomeAllAxes but limited to the masked axes; also asynchronous.
            try
            {
                ((IDBPositioning)this.OMObject).HomeAxes(StageAxisHelper.GetServerAxisMask(axesMask), enCallType.enCALLTYPE_ASYNC);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ack the Touch alarm
        /// </summary>
        public void AcknowledgeTouchAlarm()
        {
            this.LogObjectModelMethodCall("AcknowledgeTouchAlarm");

            try
            {
                ((IDBPositioning)this.OMObject).AcknowledgeTouchAlarm();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALPositioningException(ex.Message, ex);
            }
        }
    }
}
