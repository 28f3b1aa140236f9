/*
 * Assembles the vacuum chamber from object-model wrappers for state, mode, pump, vent, gas types
 * and plasma cleaning, each bound to its own object model name, and exposes them as read-only
 * properties. The plasma cleaner is built separately, wrapped for method logging through SalLogger
 * and given the chamber's vacuum state object. Any failure in that step leaves it null.
 * CheckChamberState lets callers refuse an action unless it is idle.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    public class Chamber : IChamber
    {
        private const string chamberVacuumStateObjectModelName = "Instrument.Vacuum.Compartments.Chamber";
        private const string chamberVacuumModeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.Mode";
        private const string omVacuumCompartmentsChamberPump = "Instrument.Vacuum.Compartments.Chamber.Pump";
        private const string omVacuumCompartmentsChamberVent = "Instrument.Vacuum.Compartments.Chamber.Vent";
        private const string lowVacuumGasTypeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.ChargeNeutralizationGasType";
        private const string esemGasTypeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.EnvironmentalGasType";
        private const string plasmaCleaningModelName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning";

        private readonly OMObjectChamberVacuumState chamberVacuumState;
        private readonly IPump pumpAction;
        private readonly IVent ventAction;
        private readonly OMObjectChamberVacuumMode chamberVacuumMode;

        private readonly IVacuumGasType lowVacuumGasType;

        private readonly IVacuumGasType esemGasType;

        private readonly PlasmaCleaner plasmaCleanerObj;
        private readonly IPlasmaCleaner plasmaCleaner;
        private readonly IPlasmaCleaning plasmaCleaning;

        public Chamber(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            chamberVacuumState = new OMObjectChamberVacuumState(sessionInfo, chamberVacuumStateObjectModelName);
            pumpAction = new Pump(sessionInfo, omVacuumCompartmentsChamberPump);
            ventAction = new Vent(sessionInfo, omVacuumCompartmentsChamberVent);
            chamberVacuumMode = new OMObjectChamberVacuumMode(sessionInfo, chamberVacuumModeObjectModelName);
            // The low vacuum and ESEM gas types use separate instances of the same class, each
            // bound to its own object model name.
            lowVacuumGasType = new OMObjectGasType(sessionInfo, lowVacuumGasTypeObjectModelName);
            esemGasType = new OMObjectGasType(sessionInfo, esemGasTypeObjectModelName);
            plasmaCleaning = new PlasmaCleaning(sessionInfo, plasmaCleaningModelName);

            // Construction, wrapping and wiring are guarded together, and any exception is
            // swallowed. PlasmaCleaner then returns null, so callers need to null-check it.
            try
            {
                plasmaCleanerObj = new PlasmaCleaner(configuration, sessionInfo);
                // Callers get the logging wrapper, while the vacuum state is assigned on the
                // unwrapped object through its internal setter.
                plasmaCleaner = SalLogger.Wrap<IPlasmaCleaner>(plasmaCleanerObj);
                plasmaCleanerObj.VacuumStateObjectModelObject = chamberVacuumState;
            }
            catch
            {
                plasmaCleaner = null;
            }
        }

        public IPlasmaCleaner PlasmaCleaner
        {
            get
            {
                return plasmaCleaner;
            }
        }

        public IPlasmaCleaning PlasmaCleaning
        {
            get { return plasmaCleaning; }
        }

        public IPump Pump
        {
            get { return pumpAction; }
        }

        public IVent Vent
        {
            get { return ventAction; }
        }

        /// <summary>
        /// Delegates to the state object's GetChamberState, and throws only when that object is
        /// null.
        /// </summary>
        public VacuumState ChamberState
        {
            get
            {
                if (chamberVacuumState != null)
                {
                    return chamberVacuumState.GetChamberState();
                }

                throw new SALVacuumException("Chamber Vacuum State object fail to create.");
            }
        }


        public IVacuumMode VacuumMode
        {
            get { return chamberVacuumMode; }
        }

        public IVacuumGasType LowVacuumGasType
        {
            get { return lowVacuumGasType; }
        }

        public IVacuumGasType EsemGasType
        {
            get { return esemGasType; }
        }
    }

    internal class CheckChamberState
    {
        /// <summary>
        /// Throws SALVacuumException unless the action is Idle. The msg text fills the sentence, so
        /// passing vented gives "Chamber can't be vented at this time. State:" followed by the
        /// current state name.
        /// </summary>
        static public void CheckState(Rendario.XT.Common.gen.IAction ac, string msg)
        {
            if (ac.State != enActionState.Idle)
            {
                throw new SALVacuumException("Chamber can't be " + msg + " at this time. State:" + ac.State.ToString());
            }
        }
    }
}
