/*
 * Forms the shared base for every vacuum compartment. Each instance creates a pump action, a vent
 * action and a pressure parameter, naming them by appending .Pump, .Vent and .Pressure. Name, Type
 * and ActualValue are not cached; each read casts the underlying OMObject to IVacuumCompartment
 * and returns its current value. The compartment serves as its own IVacuumCompartmentState, so
 * State returns the same instance. Subclasses add child compartments or accesses on top of this.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP vacuum compartment.
    /// </summary>
    internal class VacuumCompartment : ObjectModelObject, IVacuumCompartmentState
    {
        private readonly IPump pumpAction;
        private readonly IVent ventAction;
        private VacuumCompartmentPressure compartmentPressure;

        /// <summary>
        /// The constructor is protected, so only subclasses such as the chamber, loadlock and
        /// column compartments can create a compartment.
        /// </summary>
        protected VacuumCompartment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            pumpAction = SalLogger.Create<Pump, IPump>(sessionInfo, objectName + ".Pump");
            ventAction = SalLogger.Create<Vent, IVent>(sessionInfo, objectName + ".Vent");
            // The cast requires sessionInfo to be a SessionInformation instance, otherwise an
            // InvalidCastException is thrown here. This line also uses the base ObjectName
            // property, not the objectName parameter that the lines above use.
            compartmentPressure = new VacuumCompartmentPressure((SessionInformation)sessionInfo, ObjectName + ".Pressure");
        }

        /// <summary>
        /// Return compartment pump.
        /// </summary>
        public IPump Pump 
        { 
            get 
            { 
                return pumpAction; 
            } 
        }

        /// <summary>
        /// Return compartment vent 
        /// </summary>
        public IVent Vent
        {
            get
            {
                return ventAction;
            }
        }

        /// <summary>
        /// Return compartment name.
        /// </summary>
        public string Name
        {
            get
            {
                // If OMObject does not implement IVacuumCompartment, the cast throws
                // InvalidCastException. The same holds for Type and ActualValue.
                return ((Rendario.XT.Instrument.gen.IVacuumCompartment)this.OMObject).Name;
            }
        }

        /// <summary>
        /// Return vacuum compartment state.
        /// </summary>
        public IVacuumCompartmentState State
        {
            get
            {
                // The compartment object itself is the state view, so State and the compartment
                // are the same reference.
                return this;
            }
        }

        /// <summary>
        /// Return vacuum compartment type.
        /// </summary>
        public VacuumCompartmentType Type
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IVacuumCompartment)this.OMObject).Type;
            }
        }

        /// <summary>
        /// Return vacuum compartment object model object state.
        /// </summary>
        public VacuumCompartmentState ActualValue
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IVacuumCompartment)this.OMObject).State;
            }
        }

        /// <summary>
        /// Return compartment pressure.
        /// </summary>
        public IVacuumCompartmentPressure Pressure
        {
            get
            {
                return compartmentPressure;
            }
        }

        #region IActualValue
        event EventHandler<Rendario.EventArgs<VacuumCompartmentState>> actualValueChanged;

        private void VacuumCompartment_OnStateChanged(Rendario.XT.Instrument.gen.enVacuumCompartmentState state)
        {
            // The delegate is copied to a local before the null check, so a subscriber removing
            // itself between the check and the call cannot cause a NullReferenceException.
            EventHandler<EventArgs<VacuumCompartmentState>> handler = actualValueChanged;
            if (handler != null)
            {
                // The instrument enum is cast to VacuumCompartmentState by its underlying numeric
                // value, so both enums must list their states with matching values.
                handler(this, new EventArgs<VacuumCompartmentState>((VacuumCompartmentState)state));
            }
        }
        #endregion

    }

}
