using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Positioning
{
    /*CMDOCU<
        Summary: Provides touch alarm state status related methods.
        SummaryDetail: no_detail
        UsageNote: no_note
        SeeAlso: no_see
        CMDOCU>*/
    public class TouchAlarmState : ObjectModelObject, ITouchAlarmState
    {
        private readonly XT.Instrument.gen.ITouchAlarmState OMObj;

        public TouchAlarmState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The explicit cast throws InvalidCastException during construction if the
            // object-model object does not implement this interface.
            OMObj = (XT.Instrument.gen.ITouchAlarmState) OMObject;
        }

        /*CMDOCU<
            EventName:                EventTaskDescription_Standard
            EventDescription:         StateChanged [1 optional event(s), all events see below] Occurs when the touch alarm state changes.
            CMDOCU>*/
        public event EventHandler StateChanged;

        /*CMDOCU<
            Function_Event:           StateChanged
            FunctionName:             OnStateChanged
            ReturnType:               void
            ReturnDescription:        no_description
            ParameterDescriptions[0]: n/a
            ParameterTypes[0]:        n/a
            ParameterNames[0]:        n/a
            PropertyName:             n/a
            PropertySetDescription:   n/a
            CMDOCU>*/
        /// <summary>
        /// Occurs when the touch alarm state changes.
        /// </summary>
        protected virtual void OnStateChanged()
        {
            // The delegate is copied to a local, so an unsubscribe between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = StateChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /*CMDOCU<
           PropertyName:              State
           PropertyType:              TouchAlarmState
           PropertyGetDescription:    Gets the actual value of the touch alarm state.
           PropertySetDescription:    no_description
           ReturnDescription:         Touch alarm state enumeration value
           CMDOCU>*/
        public SharedDataTypes.TouchAlarmState State
        {
            get
            {
                try
                {
                    // Every read queries the object model and converts the result to the shared
                    // enum. A COM failure is wrapped with the class name.
                    return TouchAlarmStateHelper.GetSALTouchAlarmState(OMObj.State);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the value of: {0}.", GetType().Name), e);
                }
            }
        }
    }
}
