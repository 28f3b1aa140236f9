/*
 * Reports the touch-alarm state. The constructor caches the model object as the platform
 * touch-alarm interface, and State converts its platform value to the shared SAL enum through
 * TouchAlarmStateHelper. COM failures while reading become SALException naming this class.
 */
using System;
using XTI = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    public class TouchAlarmState : Infrastructure.ObjectModelObject, ITouchAlarmState, IIsAvailable
    {
        #region Private Properties
        private readonly XTI.ITouchAlarmState OMObj;
        #endregion Private Properties

        #region Construction
        /// <summary>
        /// The cast runs at construction, so a non-null model object of another type throws
        /// InvalidCastException here rather than on the first read.
        /// </summary>
        public TouchAlarmState(Infrastructure.ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { OMObj = (XTI.ITouchAlarmState)OMObject; }
        #endregion Construction

        #region Public Methods
        public SharedDataTypes.TouchAlarmState State
        {
            get
            {
                try { return Infrastructure.TouchAlarmStateHelper.GetSALTouchAlarmState(OMObj.State); }
                catch (System.Runtime.InteropServices.COMException e) { throw new Infrastructure.SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), e); }
            }
        }
        #endregion Public Methods

        #region Event Handlers
        public event EventHandler StateChanged;
        /// <summary>
        /// Protected virtual, so subclasses can raise or extend the notification; it always passes
        /// EventArgs.Empty.
        /// </summary>
        protected virtual void OnStateChanged() => StateChanged?.Invoke(this, EventArgs.Empty);
        #endregion Event Handlers
    }
}
