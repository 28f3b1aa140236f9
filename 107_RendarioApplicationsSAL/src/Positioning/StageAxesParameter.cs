/*
 * Holds a single StageAxisMask in memory, starting at All unless a value is passed to the
 * constructor, and exposes it through every axis interface the class implements, so the locked,
 * unavailable, not-homed, readable and writable views all read the same mask. Setting the value
 * just stores it.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageAxesParameter : ObjectModelObject, IStageAxesParameter, IWritableActualValue<StageAxisMask>,
        ILockedAxes, IUnavailableAxes, INotHomedAxes, IReadableAxes, IWritableAxes,
        IFlipStageLockedAxes, IFlipStageUnavailableAxes, IFlipStageNotHomedAxes, IFlipStageReadableAxes, IFlipStageWriteableAxes
    {
        private StageAxisMask actualValue = StageAxisMask.All;


        public StageAxesParameter(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public StageAxesParameter(ISessionInformation sessionInfo, string objectName, StageAxisMask value) : base(sessionInfo, objectName)
        {
            actualValue = value;
        }

       public StageAxisMask ActualValue
        {
            get
            {
                try
                {
                    return actualValue;
                }
                catch (COMException ex)
                {
                    // Failures are reported as SALException naming this class, with the original
                    // exception kept as the inner exception.
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
            set
            {
                try
                {
                    actualValue = value;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot set the value '{0}' for: {1}.", value, GetType().Name), ex);
                }
            }
        }

        /// <summary>
        /// Handlers added here are discarded, so subscribers are never notified when ActualValue is
        /// set.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<StageAxisMask>> ActualValueChanged
        {
            add { }
            remove { }
        }
    }
}
