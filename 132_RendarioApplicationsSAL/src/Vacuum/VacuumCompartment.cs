using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;
using xTInt = xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// base class encapsulating overall vacuum state
    /// </summary>
    internal class VacuumCompartment : SAL.Infrastructure.ObjectModelObject, IVacuumCompartmentState
    {
        /// <summary>
        /// pump action
        /// </summary>
        private readonly IPump pumpAction;
        /// <summary>
        /// vent action
        /// </summary>
        private readonly IVent ventAction;

        /// <summary>
        /// Created once in the constructor and never reassigned, so Pressure always returns the
        /// same instance.
        /// </summary>
        private VacuumCompartmentPressure compartmentPressure;

        /// <summary>
        /// Initializes a new instance of the <see cref="VacuumCompartment"/> class.
        /// </summary>
        protected VacuumCompartment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Every compartment, including the subclasses, gets its own Pump and Vent children
            // under its own name, so pumping a source compartment is a different node from pumping
            // its parent column.
            pumpAction = SalLogger.Create<SAL.Vacuum.Pump, IPump>(sessionInfo,
                objectName + Constants.ObjectDelimiter + "Pump");
            ventAction = SalLogger.Create<SAL.Vacuum.Vent, IVent>(sessionInfo,
                objectName + Constants.ObjectDelimiter + "Vent");

            // The cast requires the session to be the concrete SessionInformation; any other
            // ISessionInformation implementation throws InvalidCastException here.
            this.compartmentPressure = new VacuumCompartmentPressure((SessionInformation)sessionInfo, this.ObjectName + Constants.ObjectDelimiter + "Pressure");

            // The object model's state changes reach the subscribers of ActualValueChanged; a
            // compartment that the instrument lacks has no object to listen to.
            if (IsAvailable)
            {
                ((xTInt.IVacuumCompartmentEvents_Event)OMObject).OnStateChanged += VacuumCompartment_OnStateChanged;
            }
        }

        /// <summary>
        /// Gets the pump action.
        /// </summary>
        /// <value>The pump action.</value>
        public IPump Pump
        {
            get { return pumpAction; }
        }

        /// <summary>
        /// Gets the vent action.
        /// </summary>
        /// <value>The vent action.</value>
        public IVent Vent
        {
            get { return ventAction; }
        }

        /// <summary>
        /// Event for actualvalue changed
        /// </summary>
        event EventHandler<Rendario.EventArgs<VacuumCompartmentState>> IActualValue<VacuumCompartmentState>.ActualValueChanged
        {
            // Only the explicit IActualValue interface exposes this event; callers holding the
            // class type cannot subscribe without casting to the interface.
            add
            {
                actualValueChanged += value;
            }
            remove
            {
                actualValueChanged -= value;
            }
        }

        /// <summary>
        /// Enhanced event handler for an actual value change
        /// </summary>
        private event EventHandler<Rendario.EventArgs<VacuumCompartmentState>> actualValueChanged;
        /// <summary>
        /// Gets the name of the compartment.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return ((xTInt.IVacuumCompartment)OMObject).Name; }
        }

        /// <summary>
        /// Gets the sate registry object.
        /// </summary>
        /// <value>The sate registry object.</value>
        public IVacuumCompartmentState State
        {
            // The compartment itself implements IVacuumCompartmentState, so State returns this
            // object rather than a separate one.
            get { return this; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public VacuumCompartmentType Type
        {
            // Name, Type and ActualValue read straight from the object model on every call;
            // nothing is cached.
            get { return ((xTInt.IVacuumCompartment)OMObject).Type; }
        }

        /// <summary>
        /// Gets the actual state value.
        /// </summary>
        /// <value>The actual state value.</value>
        public VacuumCompartmentState ActualValue
        {
            get { return ((xTInt.IVacuumCompartment)OMObject).State; }
        }

        /// <summary>
        /// Handles OnStateChanged event and performs any required conversion.
        /// </summary>
        /// <param name="state">Actual state</param>
        private void VacuumCompartment_OnStateChanged(xTInt.enVacuumCompartmentState state)
        {
            // The null check skips raising when there are no subscribers; the delegate is read
            // twice, so a concurrent last unsubscribe between check and call can still leave it
            // null.
            if (actualValueChanged != null)
            {
                // The object model state enum is cast by numeric value, so the two enums must keep
                // the same underlying values for the mapping to hold.
                actualValueChanged(this, new Rendario.EventArgs<VacuumCompartmentState>((VacuumCompartmentState)state));
            }
        }

        public IVacuumCompartmentPressure Pressure
        {
            get { return this.compartmentPressure; }
        }
    }
}
