/*
 * Wraps an object-model axes-mask parameter and exposes it as a StageAxisMask that can be read and
 * written. The class implements many axes interfaces (locked, unavailable, not homed, readable,
 * writable and their flip-stage forms), so one type serves whichever parameter name it is built
 * with. COM failures on get or set are rethrown as SALException naming the type.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using global::Common;
    using xTInstrument;
    using Rendario.Applications.SAL.Infrastructure;

    internal class StageAxesParameter : ObjectModelObject, IStageAxesParameter, ILockedAxes, IUnavailableAxes, INotHomedAxes, IReadableAxes, IWritableAxes, IFlipStageLockedAxes, IFlipStageUnavailableAxes, IFlipStageNotHomedAxes, IFlipStageReadableAxes, IFlipStageWriteableAxes
    {
        public StageAxesParameter(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Occurs when actual value changed.
        /// </summary>
        private event EventHandler<EventArgs<StageAxisMask>> actualValueChanged;

        /// <summary>
        /// Gets the actual Value in <see cref="StageAxisMask" />.
        /// </summary>
        public StageAxisMask ActualValue
        {
            get
            {
                try
                {
                    // Each read queries the object model and converts the server mask through
                    // StageAxisHelper.
                    return StageAxisHelper.GetAxisMask(((IParameterAxesMask2)this.OMObject).GetValue());
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALException(String.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
                }
            }

            set
            {
                try
                {
                    ((IParameterAxesMask2)this.OMObject).SetValue(StageAxisHelper.GetServerAxisMask(value));
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // The message includes the mask that was being written, so a failed set shows
                    // the requested axes.
                    throw new SALException(String.Format("Cannot set the value '{0}' for: {1}.", value, this.GetType().Name), ex);
                }
            }
        }

        /// <summary>
        /// Represents a handler for the OM object scale event.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void StageAxesParameter_OnValueChanged(int newValue)
        {
            // Takes the delegate once and converts the raw mask only when someone is subscribed.
            EventHandler<EventArgs<StageAxisMask>> handler = this.actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<StageAxisMask>(StageAxisHelper.GetAxisMask(newValue)));
            }
        }
    }
}
