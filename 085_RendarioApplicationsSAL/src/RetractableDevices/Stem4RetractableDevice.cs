using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /*CMDOCU<
        Summary: Provides functions to control the behavior of the STEM4 retractable device.
        SummaryDetail: STEM4 retractable device can be inserted in both positions, Standard, or Lens antenna.
        UsageNote: no_note
        SeeAlso: IStem4RetractableDevice
        CMDOCU>*/
    public class Stem4RetractableDevice : ObjectModelObject, IStem4RetractableDevice
    {
        private ActualValueImpl<bool> canInsertToInLens = new ActualValueImpl<bool>();
        private ActualValueImpl<bool> canInsertToStandard = new ActualValueImpl<bool>();
        private ActualValueImpl<bool> canRetract = new ActualValueImpl<bool>();
        private ActualValueImpl<Stem4RetractableDeviceState> deviceState = new ActualValueImpl<Stem4RetractableDeviceState>();

        private ObjectModelAction insertToInLensAction;
        private ObjectModelAction insertToStandardAction;
        private ObjectModelAction retractAction;

        private Hint insertToInLensHint;
        private Hint insertToStandardHint;
        private Hint retractHint;

        private OMStem4RetractableDeviceState stem4State;

        /*CMDOCU<
            FunctionDescription:       Stem4RetractableDevice constructor
            ParameterDescriptions[1]:  object session information 
            ParameterTypes[1]:         Rendario.Applications.SAL.Infrastructure.ISessionInformation
            ParameterNames[1]:         sessionInfo
            CMDOCU>*/
        public Stem4RetractableDevice(
                ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // When the device is not available, no action, hint or state object is created and the
            // fields stay null. Every member below that uses them therefore relies on IsAvailable
            // having been true at construction.
            if (IsAvailable)
            {
                const string InsertToInLensActionName = ".InsertToInLens";
                const string InsertToStandardActionName = ".InsertToStandard";
                const string RetractActionName = ".Retract";
                const string HintName = ".Hint";
                const string StateName = ".State";

                // Each action's object-model name is the device name plus a suffix. For example,
                // "Dev" gives "Dev.InsertToInLens", "Dev.InsertToStandard" and "Dev.Retract".
                insertToInLensAction = new ObjectModelAction(sessionInfo, objectName + InsertToInLensActionName);
                insertToStandardAction = new ObjectModelAction(sessionInfo, objectName + InsertToStandardActionName);
                retractAction = new ObjectModelAction(sessionInfo, objectName + RetractActionName);

                // These subscriptions keep the Can* values in step with the actions. They must be
                // attached before the initial refresh below, so a change between the two is not
                // lost.
                insertToInLensAction.IsStartableChanged +=
                    new System.EventHandler<EventArgs<bool>>(InsertToInLensAction_IsStartableChanged);
                insertToStandardAction.IsStartableChanged +=
                    new System.EventHandler<EventArgs<bool>>(InsertToStandardAction_IsStartableChanged);
                retractAction.IsStartableChanged +=
                    new System.EventHandler<EventArgs<bool>>(RetractAction_IsStartableChanged);

                // Hint names extend the action names. For example, "Dev" gives
                // "Dev.InsertToInLens.Hint".
                insertToInLensHint = new Hint(sessionInfo, objectName + InsertToInLensActionName + HintName);
                insertToStandardHint = new Hint(sessionInfo, objectName + InsertToStandardActionName + HintName);
                retractHint = new Hint(sessionInfo, objectName + RetractActionName + HintName);

                stem4State = new OMStem4RetractableDeviceState(sessionInfo, objectName + StateName);
                // State changes are pushed into deviceState through this handler, and State also
                // re-reads on every get.
                stem4State.StateChanged += new EventHandler<EventArgs<Stem4RetractableDeviceState>>(Stem4State_StateChanged);

                // The initial refresh fills the cached values, so readers see real data before any
                // change event has fired.
                RefreshCanInsertToInLens();
                RefreshCanInsertToStandard();
                RefreshCanRetract();
                RefreshState();
            }
        }

        /*CMDOCU<
            PropertyName:              CanInsertToInLens
            PropertyType:              IActualValue<bool>
            PropertyGetDescription:    Returns if the Stem4 device can be inserted in the In Lens position or not.
            PropertySetDescription:    no_description
            ReturnDescription:         true if the device can be inserted into the In Lens position, otherwise false
            CMDOCU>*/
        public IActualValue<bool> CanInsertToInLens
        {
            get
            {
                // Every read re-queries IsStartable, so the value reflects the action at the
                // moment of reading, not only the last event received.
                RefreshCanInsertToInLens();
                return canInsertToInLens;
            }
        }

        /*CMDOCU<
            PropertyName:              CanInsertToStandard
            PropertyType:              IActualValue<bool>
            PropertyGetDescription:    Returns if the Stem4 device can be inserted in the Standard position or not.
            PropertySetDescription:    no_description
            ReturnDescription:         true if the device can be inserted into the Standard position, otherwise false
            CMDOCU>*/
        public IActualValue<bool> CanInsertToStandard
        {
            get
            {
                // Every read re-queries IsStartable, as for CanInsertToInLens.
                RefreshCanInsertToStandard();
                return canInsertToStandard;
            }
        }

        /*CMDOCU<
            PropertyName:              CanRetract
            PropertyType:              IActualValue<bool>
            PropertyGetDescription:    Returns if the Stem4 device can be retracted or not.
            PropertySetDescription:    no_description
            ReturnDescription:         true if the device can be retracted, otherwise false
            CMDOCU>*/
        public IActualValue<bool> CanRetract
        {
            get
            {
                // Every read re-queries IsStartable, as for CanInsertToInLens.
                RefreshCanRetract();
                return canRetract;
            }
        }

        /*CMDOCU<
            PropertyName:              InsertToInLensHint
            PropertyType:              string
            PropertyGetDescription:    Return 'not available' hint about the InsertToInLens method, if a description is available.
            PropertySetDescription:    no_description
            ReturnDescription:         "not available" hint for the InsertToInLens method.
            CMDOCU>*/
        public string InsertToInLensHint
        {
            get
            {
                // If the hint object is unavailable, a fixed text is returned instead of Message,
                // so the result is never taken from an unavailable hint.
                if (insertToInLensHint.IsAvailable)
                {
                    return insertToInLensHint.Message;
                }
                else
                {
                    return "Hint is not available.";
                }
            }
        }

        /*CMDOCU<
            PropertyName:              InsertToStandardHint
            PropertyType:              string
            PropertyGetDescription:    Return 'not available' hint about the InsertToStandard method, if a description is available.
            PropertySetDescription:    no_description
            ReturnDescription:         "not available" hint for the InsertToStandard method.
            CMDOCU>*/
        public string InsertToStandardHint
        {
            get
            {
                // The fallback text is the same as for the InLens hint.
                if (insertToStandardHint.IsAvailable)
                {
                    return insertToStandardHint.Message;
                }
                else
                {
                    return "Hint is not available.";
                }
            }
        }

        /*CMDOCU<
            PropertyName:              RetractHint
            PropertyType:              string
            PropertyGetDescription:    Return 'not available' hint about the Retract method, if a description is available.
            PropertySetDescription:    no_description
            ReturnDescription:         "not available" hint for the Retract method.
            CMDOCU>*/
        public string RetractHint
        {
            get
            {
                // The fallback text is the same as for the InLens hint.
                if (retractHint.IsAvailable)
                {
                    return retractHint.Message;
                }
                else
                {
                    return "Hint is not available.";
                }
            }
        }

        /*CMDOCU<
            PropertyName:              State
            PropertyType:              IActualValue<Stem4RetractableDeviceState>
            PropertyGetDescription:    Returns the Stem4 device retractable device state.
            PropertySetDescription:    no_description
            ReturnDescription:         Stem4 device retractable device state
            CMDOCU>*/
        public IActualValue<Stem4RetractableDeviceState> State
        {
            get
            {
                // Every read copies the current state from the object-model state object into
                // deviceState.
                RefreshState();
                return deviceState;
            }
        }


        /*CMDOCU<
            FunctionName:                 Insert
            FunctionDescription:          Inserts the device to the requested position according to the position parameter.
            FunctionDetailedDescription:  The function controls the stage immediately, it does not block the current thread of the application because it is non-blocking operation. It is highly recommended to read the state property after this function is called and wait until it is in the requested position or unknown position (if the movement is running in the background).
            ReturnType:                   void
            ReturnDescription:            no_description
            ParameterDescriptions[1]:     New device position to set the device
            ParameterTypes[1]:            Stem4RetractableDevicePosition
            ParameterNames[1]:            position
            PropertyName:                 n/a
            PropertyClearDescription:     n/a
            CMDOCU>*/
        public void Insert(Stem4RetractableDevicePosition position)
        {
            try
            {
                // Only InLens and Standard map to an action. Any other value throws before any
                // hardware call is made.
                switch (position)
                {
                    case Stem4RetractableDevicePosition.InLens:
                        insertToInLensAction.Execute();
                        break;
                    case Stem4RetractableDevicePosition.Standard:
                        insertToStandardAction.Execute();
                        break;
                    default:
                        // This exception is not a COMException, so the catch below neither wraps
                        // nor logs it; it reaches the caller as thrown.
                        throw new SALRetractableDeviceException("Cannot insert Stem4 retractable device, because the position '" + position.ToString() + "' is unknown.");
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                SALRetractableDeviceException ee = new SALRetractableDeviceException("Cannot insert Stem4 retractable device to the " + position.ToString() + " position.", e);
                SalLogger.LogException(ee, "");
                throw ee;
            }
        }

        /*CMDOCU<
            FunctionName:                 Retract
            FunctionDescription:          Retracts the device to the retracted position.
            FunctionDetailedDescription:  The function controls the stage immediately, it does not block the current thread of the application because it is non-blocking operation. It is highly recommended to read the state property after this function is called and wait until it is in the requested position or unknown position (if the movement is running in the background).
            ReturnType:                   void
            ReturnDescription:            no_description
            ParameterDescriptions[0]:     n/a
            ParameterTypes[0]:            n/a
            ParameterNames[0]:            n/a
            PropertyName:                 n/a
            PropertyClearDescription:     n/a
            CMDOCU>*/
        public void Retract()
        {
            try
            {
                // Execute starts the movement and the method returns without waiting. Callers
                // follow progress through State.
                retractAction.Execute();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // The COM failure is kept as the inner exception and logged before it is rethrown.
                SALRetractableDeviceException ee = new SALRetractableDeviceException("Cannot retract Stem4 retractable device.", e);
                SalLogger.LogException(ee, "");
                throw ee;
            }
        }

        /// <summary>
        /// This handler ignores the event payload and re-reads the state from stem4State.
        /// </summary>
        private void Stem4State_StateChanged(object sender, EventArgs<Stem4RetractableDeviceState> e)
        {
            RefreshState();
        }

        private void RetractAction_IsStartableChanged(object sender, EventArgs<bool> e)
        {
            RefreshCanRetract();
        }

        private void InsertToStandardAction_IsStartableChanged(object sender, EventArgs<bool> e)
        {
            RefreshCanInsertToStandard();
        }

        private void InsertToInLensAction_IsStartableChanged(object sender, EventArgs<bool> e)
        {
            RefreshCanInsertToInLens();
        }

        /// <summary>
        /// Each refresh copies the action's IsStartable into the reported value, which is used both
        /// by the getters and by the change handlers.
        /// </summary>
        private void RefreshCanInsertToInLens()
        {
            canInsertToInLens.ActualValue = insertToInLensAction.IsStartable;
        }

        private void RefreshCanInsertToStandard()
        {
            canInsertToStandard.ActualValue = insertToStandardAction.IsStartable;
        }

        private void RefreshCanRetract()
        {
            canRetract.ActualValue = retractAction.IsStartable;
        }

        private void RefreshState()
        {
            deviceState.ActualValue = stem4State.State;
        }
    }
}
