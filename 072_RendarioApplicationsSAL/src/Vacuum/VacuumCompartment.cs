/*
 * Provides VacuumCompartment, the base class for every vacuum compartment in this namespace. It
 * owns pump and vent actions and a pressure object, all named below the compartment's own object
 * name. Name, Type and State are read live from the underlying instrument compartment.
 * ChamberCompartment is a plain subclass that adds nothing.
 */
namespace Rendario.Applications.SAL.Vacuum
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    internal class ChamberCompartment : VacuumCompartment, IChamberCompartment
    {
        public ChamberCompartment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The protected constructor means only subclasses such as ChamberCompartment or
    /// LoadLockCompartement are instantiated.
    /// </summary>
    internal class VacuumCompartment : ObjectModelObject, IVacuumCompartmentState
    {
        private readonly IPump pumpAction;
        private readonly IVent ventAction;
        private VacuumCompartmentPressure compartmentPressure;

        protected VacuumCompartment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            pumpAction = SalLogger.Create<Pump, IPump>(sessionInfo, objectName + ".Pump");
            ventAction = SalLogger.Create<Vent, IVent>(sessionInfo, objectName + ".Vent");
            // The cast to the concrete SessionInformation throws InvalidCastException if another
            // ISessionInformation implementation is passed.
            compartmentPressure = new VacuumCompartmentPressure((SessionInformation)sessionInfo, ObjectName + ".Pressure");
        }

        public IPump Pump { get { return pumpAction; } }

        public IVent Vent { get { return ventAction; } }

        /// <summary>
        /// Hides the base Name and returns the instrument compartment's own Name property instead.
        /// </summary>
        public new string Name { get { return ((Rendario.XT.Instrument.gen.IVacuumCompartment)OMObject).Name; } }

        /// <summary>
        /// Returns the compartment itself, because it also implements IVacuumCompartmentState.
        /// </summary>
        public IVacuumCompartmentState State { get { return this; } }

        /// <summary>
        /// Type and ActualValue cast the instrument enum straight to the SAL enum. For the results
        /// to mean the same thing, both enums must share their underlying values.
        /// </summary>
        public VacuumCompartmentType Type { get { return (VacuumCompartmentType)((Rendario.XT.Instrument.gen.IVacuumCompartment)OMObject).Type; } }

        public VacuumCompartmentState ActualValue { get { return (VacuumCompartmentState)((Rendario.XT.Instrument.gen.IVacuumCompartment)OMObject).State; } }

        public IVacuumCompartmentPressure Pressure { get { return compartmentPressure; } }

        private void VacuumCompartment_OnStateChanged(enVacuumCompartmentState state)
        {
            if (actualValueChanged != null) actualValueChanged(this, new EventArgs<VacuumCompartmentState>((VacuumCompartmentState)state));
        }

        #region IActualValue Members

        private event EventHandler<EventArgs<VacuumCompartmentState>> actualValueChanged;

        #endregion
    }
}
