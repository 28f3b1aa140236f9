using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Provides write properties for stage axes
    /// </summary>
    internal class StageAxesParameter : ObjectModelObject, IStageAxesParameter, ILockedAxes, IUnavailableAxes, INotHomedAxes, IReadableAxes, IWritableAxes,
                                        IFlipStageLockedAxes, IFlipStageUnavailableAxes, IFlipStageNotHomedAxes, IFlipStageReadableAxes, IFlipStageWriteableAxes
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public StageAxesParameter(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Gets or sets the value.
        /// Mask is describe which axes are enable for stage moving. 
        /// x – Stage x direction
        /// y – Stage y direction
        /// z – Stage z direction
        /// r – Stage rotation
        /// t – Stage tilt
        /// FlipX - Stage x direction, and returns the Value
        /// FlipY - Stage y direction, and returns the Value
        /// FlipZ - Stage z direction, and returns the Value
        /// FlipR - Stage flip axes, and returns the Value
        /// FlipT - Stage tilt axes, and returns the Value
        /// </summary>
        public StageAxisMask ActualValue
        {
            get
            {
                try
                {
                    // COM failures come back as SALException, naming this type.
                    return StageAxisHelper.GetAxisMask(((IParameterAxesMask2)OMObject).GetValue());
                }
                catch (COMException e)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((IParameterAxesMask2)OMObject).SetValue(StageAxisHelper.GetServerAxisMask(value));
                }
                catch (COMException e)
                {
                    // The message includes the requested mask value, so the failed write can be
                    // identified.
                    throw new SALException(string.Format("Cannot set the value '{0}' for: {1}.", value, GetType().Name), e);
                }
            }
        }

        /// <summary>
        /// Event change notification event.
        /// </summary>
        private void StageAxesParameter_OnValueChanged(int newValue)
        {
            // The raw integer from the server is mapped to a StageAxisMask before subscribers see
            // it.
            EventHandler<EventArgs<StageAxisMask>> localHandler = actualValueChanged;

            if (localHandler != null)
                localHandler(this, new EventArgs<StageAxisMask>(StageAxisHelper.GetAxisMask(newValue)));
        }

        //member variable for events
        private event EventHandler<EventArgs<StageAxisMask>> actualValueChanged;
    }
}
