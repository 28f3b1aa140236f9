using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// TouchAlarmState class is used to check the state of touch alarm events reported by the microscope.
    /// </summary>
    public class TouchAlarmState : ObjectModelObject, ITouchAlarmState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TouchAlarmState" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Object model object name.</param>
        public TouchAlarmState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <value>Retrieve whether the functionality is available.</value>
        public override bool IsAvailable => false;

        /// <summary>
        /// State of the touch alarm.
        /// </summary>
        /// <value>The state.</value>
        /// <exceptions>
        /// <exception cref="SALInstrumentException">Can not access the state of touch alarm since it is not supported in this system configuration</exception>
        /// </exceptions>
        public SharedDataTypes.TouchAlarmState State => throw new NotImplementedException("TouchAlarmState State not available on this tool.");

        /// <summary>
        /// StateChanged is declared but never raised by the code shown.
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// Raising state changes throws NotImplementedException, so an override is needed before
        /// this method is called.
        /// </summary>
        protected virtual void OnStateChanged() => throw new NotImplementedException("TouchAlarmState OnStateChanged() not available on this tool.");
    }
}
