/*
 * Drives a STEM4 detector that can be inserted to one of two positions or retracted, using three
 * object-model actions and a state node under the device's path. Each action's IsStartable becomes
 * a cached permission flag and the state node's value becomes the cached device state; both are
 * refreshed in the constructor, from the change events, and on every getter read. Insert and
 * Retract execute the matching action directly, and COM failures are logged and wrapped in
 * SALRetractableDeviceException. When the node is unavailable the constructor stops early and none
 * of the child objects are created.
 */
using System;
using System.Runtime.InteropServices;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Implementation of IStem4RetractableDevice.
    /// </summary>
    public class Stem4RetractableDevice : ObjectModelObject, IStem4RetractableDevice
    {
        /// <summary>
        /// Each action is paired with a cached flag and a hint node built from the same sub-path.
        /// </summary>
        ObjectModelAction insertToInLensAction;
        ActualValueImpl<bool> canInsertToInLens = new ActualValueImpl<bool>();
        Hint insertToInLensHint;
        
        ObjectModelAction insertToStandardAction;
        ActualValueImpl<bool> canInsertToStandard = new ActualValueImpl<bool>();
        Hint insertToStandardHint;
        
        ObjectModelAction retractAction;
        ActualValueImpl<bool> canRetract = new ActualValueImpl<bool>();
        Hint retractHint;

        /// <summary>
        /// Source for deviceState; both its StateChanged event and the State getter copy its value
        /// across.
        /// </summary>
        OMStem4RetractableDeviceState stem4State;
        ActualValueImpl<Stem4RetractableDeviceState> deviceState = new ActualValueImpl<Stem4RetractableDeviceState>();

        /// <summary>
        /// Create an instance of this class.
        /// </summary>
        /// <param name="sessionInfo">session information about this instance.</param>
        /// <param name="objectName">relative name of object in XT object model.</param>
        public Stem4RetractableDevice(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            if (!this.IsAvailable)
                return; // IsAvailable will be false

            /* Define the must likely used objectmodel node names once here and then we can easily change them later. */
            string insertToInLensname = ".InsertToInLens";
            string insertToStandardname = ".InsertToStandard";
            string retractname = ".Retract";
            string hintname = ".Hint";
            string stateName = ".State";
            // Child paths are the device path plus a suffix; with the path the manager uses, the
            // in-lens hint is read from Instrument.Options.STEM4.InsertToInLens.Hint.
            insertToInLensAction = new ObjectModelAction(sessionInfo, objectName + insertToInLensname);
            insertToStandardAction = new ObjectModelAction(sessionInfo, objectName + insertToStandardname);
            retractAction = new ObjectModelAction(sessionInfo, objectName + retractname);
            // Handlers are attached before the initial refresh below, so any change raised from
            // here on updates the cached flags without a getter being read.
            insertToInLensAction.IsStartableChanged += InsertToInLensAction_IsStartableChanged;
            insertToStandardAction.IsStartableChanged += InsertToStandardAction_IsStartableChanged;
            retractAction.IsStartableChanged += RetractAction_IsStartableChanged;
            
            insertToInLensHint = new Hint(sessionInfo, objectName + insertToInLensname + hintname);
            insertToStandardHint = new Hint(sessionInfo, objectName + insertToStandardname + hintname);
            retractHint = new Hint(sessionInfo, objectName + retractname + hintname);

            stem4State = new OMStem4RetractableDeviceState(sessionInfo, objectName + stateName);
            stem4State.StateChanged += Stem4State_StateChanged;

            // Seeds every cached value so that the objects returned by the getters hold an
            // instrument-read value from the start.
            RefreshCanInsertToInLens();
            RefreshCanInsertToStandard();
            RefreshCanRetract();
            RefreshState();
        }

        /// <inheritdoc />
        public IActualValue<bool> CanInsertToInLens
        {
            get
            {
                // Re-reads IsStartable on every access and returns the same ActualValueImpl
                // instance each time.
                RefreshCanInsertToInLens();
                return this.canInsertToInLens;
            }
        }

        /// <inheritdoc />
        public IActualValue<bool> CanInsertToStandard
        {
            get
            {
                RefreshCanInsertToStandard();
                return this.canInsertToStandard;
            }
        }

        /// <inheritdoc />
        public IActualValue<bool> CanRetract
        {
            get
            {
                RefreshCanRetract();
                return this.canRetract;
            }
        }

        /// <inheritdoc />
        public string InsertToInLensHint
        {
            get
            {
                // A fixed text replaces the message when the hint node is unavailable; the other
                // two hint properties behave the same way.
                if (this.insertToInLensHint.IsAvailable)
                {
                    return this.insertToInLensHint.Message;
                }
                return "Hint is not available.";
            }
        }
        /// <inheritdoc />
        public string InsertToStandardHint
        {
            get
            {
                if (this.insertToStandardHint.IsAvailable)
                {
                    return this.insertToStandardHint.Message;
                }
                return "Hint is not available.";
            }
        }

        /// <inheritdoc />
        public string RetractHint
        {
            get
            {
                if (this.retractHint.IsAvailable)
                {
                    return this.retractHint.Message;
                }
                return "Hint is not available.";
            }
        }

        /// <inheritdoc />
        public IActualValue<Stem4RetractableDeviceState> State
        {
            get
            {
                RefreshState();
                return this.deviceState;
            }
        }

        /// <inheritdoc />
        public void Insert(Stem4RetractableDevicePosition position)
        {
            try
            {
                // InLens runs the InsertToInLens action and SED runs the InsertToStandard action;
                // the permission flags are not consulted before Execute.
                switch (position)
                {
                    case Stem4RetractableDevicePosition.InLens:
                        insertToInLensAction.Execute();
                        break;
                    case Stem4RetractableDevicePosition.SED:
                        insertToStandardAction.Execute();
                        break;
                    default:
                        // This exception is raised inside the try but is not a COMException, so it
                        // reaches the caller without being logged by the catch.
                        throw new SALRetractableDeviceException("Cannot insert Stem4 retractable device, because the position '" + position.ToString() + "' is unknown.");
                }
            }
            catch (COMException e)
            {
                // Only COM errors from Execute are wrapped, with the requested position in the
                // message, then logged and rethrown.
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot insert Stem4 retractable device to the " + position.ToString() + " position.", e);
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }

        /// <inheritdoc />
        public void Retract()
        {
            try
            {
                // Like Insert, executes without checking CanRetract first.
                retractAction.Execute();
            }
            catch (COMException e)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot retract Stem4 retractable device.", e);
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }

        #region Private methods
        /// <summary>
        /// The event's payload is not used; RefreshState reads stem4State.State instead.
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

        private void RefreshCanInsertToInLens()
        {
            this.canInsertToInLens.ActualValue = insertToInLensAction.IsStartable;
        }

        private void RefreshCanInsertToStandard()
        {
            this.canInsertToStandard.ActualValue = insertToStandardAction.IsStartable;
        }

        private void RefreshCanRetract()
        {
            this.canRetract.ActualValue = retractAction.IsStartable;
        }

        private void RefreshState()
        {
            this.deviceState.ActualValue = stem4State.State;
        }
        #endregion
    }
}
