/*
 * Reads the chamber's vacuum compartment state from the platform object and translates it into the
 * SAL VacuumState. A static dictionary shared by all instances holds the five known translations.
 * GetChamberState picks the platform interface that OMObject implements and passes its State to
 * the overridable ConvertVacuumState.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal abstract class OMObjectChamberVacuumStateBase : ObjectModelObject
    {
        private static Dictionary<enVacuumCompartmentState, VacuumState> vacuumStateTranslator;

        /// <summary>
        /// The static constructor runs once, before first use of the type, so the dictionary is
        /// filled before any instance can look states up.
        /// </summary>
        static OMObjectChamberVacuumStateBase()
        {
            AddDefaultVacuumStates();
        }

        protected OMObjectChamberVacuumStateBase(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        private static void AddDefaultVacuumStates()
        {
            vacuumStateTranslator = new Dictionary<enVacuumCompartmentState, VacuumState>
                                        {
                    { enVacuumCompartmentState.enVacuumCompartmentState_Up,       VacuumState.Closed },
                    { enVacuumCompartmentState.enVacuumCompartmentState_Standby, VacuumState.StandBy },
                    { enVacuumCompartmentState.enVacuumCompartmentState_Down,     VacuumState.Open },
                    { enVacuumCompartmentState.enVacuumCompartmentState_LowVac,   VacuumState.LowVacuum },
                    { enVacuumCompartmentState.enVacuumCompartmentState_HiVac,    VacuumState.HighVacuum }
                                    };
        }

        public virtual VacuumState GetChamberState()
        {
            // The interfaces are tested in this order, and the first match wins. An object
            // implementing none of the three throws SALVacuumException.
            if (OMObject is IVacuumControllableCompartment)
            {
                return ConvertVacuumState(((IVacuumControllableCompartment)OMObject).State);
            }
            if (OMObject is IVacuumChamberCompartment)
            {
                return ConvertVacuumState(((IVacuumChamberCompartment)OMObject).State);
            }
            if (OMObject is IVacuumEsemChamberCompartment)
            {
                return ConvertVacuumState(((IVacuumEsemChamberCompartment)OMObject).State);
            }

            throw new SALVacuumException("Unknown chamber type.");
        }

        protected virtual VacuumState ConvertVacuumState(enVacuumCompartmentState vs)
        {
            // Unlike the vacuum-mode helpers, an unmapped platform state does not throw; it
            // returns VacuumState.Unknown.
            if (!vacuumStateTranslator.ContainsKey(vs))
            {
                return VacuumState.Unknown;
            }
            return vacuumStateTranslator[vs];
        }
    }
}
