/*
 * Reports the touch alarm as unavailable through the IsAvailable override of ObjectModelObject.
 * Reading State or calling OnStateChanged throws NotImplementedException, so callers must check
 * IsAvailable first. The constructor passes the session and the object name to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Positioning
{
    using System;

    public class TouchAlarmState : ObjectModelObject, ITouchAlarmState
    {
        public TouchAlarmState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        public override bool IsAvailable { get { return false; } }

        /// <summary>
        /// The type is qualified with SharedDataTypes because inside this namespace the plain name
        /// TouchAlarmState resolves to this class.
        /// </summary>
        public SharedDataTypes.TouchAlarmState State
        {
            get { throw new NotImplementedException("TouchAlarmState State not available on this tool."); }
        }

        public event EventHandler StateChanged;

        protected virtual void OnStateChanged()
        {
            throw new NotImplementedException("TouchAlarmState OnStateChanged() not available on this tool.");
        }
    }
}
