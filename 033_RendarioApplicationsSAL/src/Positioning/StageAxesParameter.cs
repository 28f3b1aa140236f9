/*
 * Presents a server axes-mask parameter as a readable and writable StageAxisMask and implements a
 * list of axis-set interfaces on the same object. Reads and writes go through IParameterAxesMask2,
 * converting between SAL and server masks with StageAxisHelper. Any COMException is rethrown as
 * SALException naming the concrete type. Server value-change notifications are converted the same
 * way and raised as actualValueChanged.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageAxesParameter : ObjectModelObject, IStageAxesParameter, IWritableActualValue<StageAxisMask>, IActualValue<StageAxisMask>, IIsAvailable,
        ILockedAxes, IUnavailableAxes, INotHomedAxes, IReadableAxes, IWritableAxes,
        IFlipStageLockedAxes, IFlipStageUnavailableAxes, IFlipStageNotHomedAxes, IFlipStageReadableAxes, IFlipStageWriteableAxes
    {
        private event EventHandler<EventArgs<StageAxisMask>> actualValueChanged;

        public StageAxesParameter(ISessionInformation sessionInfo, string objectName)
            :base(sessionInfo, objectName)
        {                            
        }
        public StageAxisMask ActualValue
        {
            get
            {
                StageAxisMask axesMask;

                try
                {
                    axesMask = StageAxisHelper.GetAxisMask(((IParameterAxesMask2)OMObject).GetValue());
                }
                catch (COMException ex)
                {
                    // GetType().Name reports the runtime type, so a subclass appears under its own
                    // name in the message.
                    throw new SALException(String.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
                return axesMask;
            }
            set
            {
                try
                {
                    ((IParameterAxesMask2) OMObject).SetValue(StageAxisHelper.GetServerAxisMask(value));
                }
                catch (COMException ex)
                {
                    throw new SALException(String.Format("Cannot set the value '{0}' for: {1}.", value, GetType().Name), ex);
                }
            }
        }
        
        /// <summary>
        /// The raw int from the server is converted to a StageAxisMask before the event is raised.
        /// The delegate is copied first so that an unsubscribe made at the same time cannot cause a
        /// null call.
        /// </summary>
        void StageAxesParameter_OnValueChanged(int newValue)
        {
            EventHandler<EventArgs<StageAxisMask>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<StageAxisMask>(StageAxisHelper.GetAxisMask(newValue)));
            }
        }
    }    
}
