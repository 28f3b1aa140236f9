/*
 * Chamber exposes a vacuum chamber's parts through IChamber: its constructor creates the pump,
 * vent, plasma cleaner, plasma cleaning object and two gas-type objects, and the properties hand
 * back those same instances. Vacuum mode is reported as unavailable, its setter ignores the value,
 * and its getter builds a fresh mode object with no session on every read. ChamberState starts at
 * VacuumPoweredDown and can only be changed from inside the assembly. The file also declares an
 * exception type for an unsupported vacuum mode, derived from SALVacuumException.
 */
using System;
using System.Runtime.Serialization;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Applications.SAL.Infrastructure;
namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// The attribute together with the (SerializationInfo, StreamingContext) constructor lets
    /// instances be serialized and rebuilt with their base state.
    /// </summary>
    [SerializableAttribute]
    class SALVacuumModeNotImplementedException : SALVacuumException
    {
        public SALVacuumModeNotImplementedException()
        { }
        public SALVacuumModeNotImplementedException(string description)
            : base(description)
        { }
        public SALVacuumModeNotImplementedException(string description, System.Exception innerException)
            : base(description, innerException)
        { }
        public SALVacuumModeNotImplementedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    public class Chamber : IChamber
    {
        private const string chamberVacuumStateObjectModelName = "Instrument.Vacuum.Compartments.Chamber";
        /// <summary>
        /// Object-model name passed to the mode object that VacuumMode creates.
        /// </summary>
        private const string chamberVacuumModeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.Mode";
        private const string plasmaCleaningModelName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning";
        private VacuumState chamberState = VacuumState.VacuumPoweredDown;
        private readonly IPlasmaCleaning plasmaCleaning;
        private readonly IPlasmaCleaner plasmaCleaner;
        private readonly IPump pump;
        private readonly IVent vent;

        private readonly IVacuumGasType lowVacuumGasType;
        private readonly IVacuumGasType esemGasType;

        public Chamber(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            // Pump and vent receive this chamber as well as the session, unlike the other parts,
            // which get only the session or configuration.
            this.pump = new Pump(sessionInfo, "pump", this);
            this.vent = new Vent(sessionInfo, "vent", this);
            this.plasmaCleaner = new PlasmaCleaner(configuration, sessionInfo);
            this.plasmaCleaning = new PlasmaCleaning(sessionInfo, plasmaCleaningModelName);

            // Both gas-type objects are bound to fixed object-model names and created once, so
            // LowVacuumGasType and EsemGasType always return the same instances.
            this.lowVacuumGasType = new OMObjectGasType(sessionInfo, "Instrument.Vacuum.Compartments.Chamber.ChargeNeutralizationGasType");
            this.esemGasType = new OMObjectGasType(sessionInfo, "Instrument.Vacuum.Compartments.Chamber.EnvironmentalGasType");
        }

        public VacuumState ChamberState
        {
            get { return chamberState; }
            // Only code inside this assembly can change the state; outside callers can only read
            // it.
            internal set { chamberState = value; }
        }

        public IPlasmaCleaner PlasmaCleaner
        {
            get { return plasmaCleaner; }
        }

        public IPlasmaCleaning PlasmaCleaning
        {
            get { return this.plasmaCleaning; }
        }

        public bool IsVacuumModeAvailable
        {
            // Matches VacuumMode below, whose setter discards the value.
            get { return false; }
        }

        public IVacuumMode VacuumMode
        {
            // A new object on every read, built with a null session, so two reads never return the
            // same reference, and handlers attached to one instance are not seen through the next.
            get { return new OMObjectChamberVacuumMode(null, chamberVacuumModeObjectModelName); }
            set { }
        }

        public IVacuumGasType LowVacuumGasType
        {
            get { return lowVacuumGasType; }
        } 

        public IVacuumGasType EsemGasType
        {
            get { return esemGasType; }
        }

        public IPump Pump
        {
            get { return pump; }
        }

        public IVent Vent
        {
            get { return vent; }
        }
    }
}
