using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Provides access to a string state control item on the ObjectModel
    /// </summary>
    public class ObjectModelControlItemStringState : ObjectModelObject
    {
        #region Constructors

        /// <summary>
        /// Constructs a new object model control string item from session information and an object identifying string.
        /// </summary>
        /// <param name="sessionInfo">ISessionInformation</param>
        /// <param name="objectName">Identifying string for the control item.</param>
        public ObjectModelControlItemStringState(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Constructs a new object model control string item from an object model object and an object identifying
        /// string. 
        /// </summary>
        /// <param name="objectModelObject">A previously retrieved object model control item,
        /// generally from the concrete implementation of construction of an independent SAL object that 
        /// owns one of these.</param>
        /// <param name="objectName">Identifying string for the control item.</param>
        public ObjectModelControlItemStringState(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region ObjectModelControlItemString implementation

        /// <summary>
        /// Gets or Sets the current value as an enum string type.
        /// </summary>
        /// <value>
        /// The string state of this control.
        /// </value>
        public virtual string State
        {
            get
            {
                try
                {
                    // The getter only catches COMException, so an invalid cast of OMObject or a
                    // NotSupportedException from fetching it passes through unwrapped.
                    string getstate = ((IControlItemStringState) OMObject).State;
                    LogObjectModelPropertyGet("State", getstate);
                    return getstate;
                }
                catch (COMException e)
                {
                    // Reads are wrapped in a plain SALException, while sets go through
                    // ExceptionClassifier so rejected values can be reported as a more specific
                    // error type.
                    throw new SALException(
                        string.Format("Cannot get the string state of: {0}.", GetType().Name), e);
                }
            }

            set
            {
                try
                {
                    ((IControlItemStringState) OMObject).State = value;
                }
                catch (ArgumentException e)
                {
                    // ArgumentException is handled separately from COMException so a rejected
                    // state string is classified from its message text rather than surfacing as a
                    // raw interop error.
                    var msg = $"Cannot set the string state of: {GetType().Name}.";
                    throw ExceptionClassifier.MatchExceptionText(e, msg);
                }
                catch (COMException e)
                {
                    // The message text matches the ArgumentException branch so callers see the
                    // same wording whichever exception type the object model raised.
                    var msg = string.Format("Cannot set the string state of: {0}.", GetType().Name);
                    throw ExceptionClassifier.MatchExceptionText(e, msg);
                }
            }
        }

        /// <summary>
        /// Returns true if the value can be controlled programmatically.
        /// </summary>
        /// <value>
        /// True if controllable. False otherwise.
        /// </value>
        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    // Not logged, unlike State and the state lists, so frequent controllability
                    // polling does not add entries to the SAL log.
                    return ((IControlItemStringState) OMObject).IsControllable;
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot check if: {0}  is controllable.", GetType().Name), e);
                }
            }
        }

        /// <summary>
        /// Gets the available enum state strings.
        /// </summary>
        /// <returns>
        /// The available states.
        /// </returns>
        public virtual IList<string> AvailableStates
        {
            get
            {
                try
                {
                    // AvailableStates is every state the item knows; AllowedStates below may be a
                    // narrower set permitted right now.
                    var getStates = ((IControlItemStringState) OMObject).AvailableStates;
                    // ToString on the returned collection logs its type name rather than the
                    // individual states.
                    LogObjectModelPropertyGet("AvailableStates", getStates.ToString());
                    // The list is wrapped read-only so callers cannot alter it; the wrapper holds
                    // a reference to the returned collection rather than a copy.
                    return new ReadOnlyCollection<string>(getStates);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the AvailableStates of: {0}.", GetType().Name), e);
                }
            }
        }

        /// <summary>
        /// Gets the Allowed enum state strings.
        /// </summary>
        /// <returns>
        /// The Allowed states.
        /// </returns>
        public virtual IList<string> AllowedStates
        {
            get
            {
                try
                {
                    var getStates = ((IControlItemStringState) OMObject).AllowedStates;
                    LogObjectModelPropertyGet("AllowedStates", getStates.ToString());
                    // Same read-only wrapping as AvailableStates; a null list from the object
                    // model would make the ToString call above throw before this line.
                    return new ReadOnlyCollection<string>(getStates);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the AllowedStates of: {0}.", GetType().Name), e);
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// These private events and relay handlers only forward object model callbacks; with no
        /// subscribers attached the handlers do nothing.
        /// </summary>
        private event System.EventHandler<EventArgs<bool>> controllableChanged;

        /// <summary>
        /// Relays events from ObjectModel to .Net form
        /// </summary>
        /// <param name="controllable"></param>
        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            if (controllableChanged != null)
            {
                controllableChanged(this, new EventArgs<bool>(controllable)); 
            }
        }

        private event System.EventHandler<EventArgs<string>> stateChanged;

        /// <summary>
        /// Relays events from ObjectModel to .Net form
        /// </summary>
        /// <param name="state"></param>
        private void ObjectModelControlItemFloat_StateChanged(string state)
        {
            if (stateChanged != null)
            {
                stateChanged(this, new EventArgs<string>(state));
            }
        }

        private event System.EventHandler<EventArgs<IList<string>>> allowedStatesChanged;
        /// <summary>
        /// Relays events from ObjectModel to .Net form
        /// </summary>
        /// <param name="states"></param>
        private void ObjectModelControlItemFloat_OnAllowedStatesChanged(string[] states)
        {
            if (allowedStatesChanged != null)
            {
                // The incoming array is wrapped read-only before being raised, so subscribers
                // cannot alter it.
                allowedStatesChanged(this, new EventArgs<IList<string>>(new ReadOnlyCollection<string>(states)));
            }
        }
        #endregion
    }
}
