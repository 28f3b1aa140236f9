/*
 * Reads a chamber compartment's state from the object-model object and translates the platform
 * enum to the SAL VacuumState through a shared lookup table filled once by the static constructor.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    internal abstract class OMObjectChamberVacuumStateBase : ObjectModelObject
    {
        /// <summary>
        /// Shared by every instance and subclass; it is written only by AddDefaultVacuumStates,
        /// which the static constructor runs before the type is first used.
        /// </summary>
        private static Dictionary<enVacuumCompartmentState, VacuumState> vacuumStateTranslator;

        static OMObjectChamberVacuumStateBase()
        {
            AddDefaultVacuumStates();
        }

        protected OMObjectChamberVacuumStateBase(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        private static void AddDefaultVacuumStates()
        {
            vacuumStateTranslator = new Dictionary<enVacuumCompartmentState, VacuumState>()
            {
                {enVacuumCompartmentState.enChamberStateBake, VacuumState.Baking},
                {enVacuumCompartmentState.enChamberStateVacuumed, VacuumState.Vacuum},
                {enVacuumCompartmentState.enChamberStateVented, VacuumState.Vented},
                {enVacuumCompartmentState.enChamberStateVenting, VacuumState.Venting},
                {enVacuumCompartmentState.enChamberStateVacuuming, VacuumState.Vacuuming}
            };
        }

        public virtual VacuumState GetChamberState()
        {
            // The three compartment interfaces are tried in this order and the first match wins;
            // an object implementing none of them throws.
            if (OMObject is IVacuumControllableCompartment)
                return ConvertVacuumState(((IVacuumControllableCompartment)OMObject).State);
            else if (OMObject is IVacuumChamberCompartment)
                return ConvertVacuumState(((IVacuumChamberCompartment)OMObject).State);
            else if (OMObject is IVacuumEsemChamberCompartment)
                return ConvertVacuumState((((IVacuumEsemChamberCompartment)OMObject).State));
            else
                throw new SALVacuumException("Unknown chamber type.");
        }

        protected virtual VacuumState ConvertVacuumState(enVacuumCompartmentState vs)
        {
            // Platform states absent from the table give VacuumState.NotSet instead of an
            // exception; subclasses can override this method to map more states.
            if (!vacuumStateTranslator.ContainsKey(vs))
                return VacuumState.NotSet;

            return vacuumStateTranslator[vs];
        }
    }
}
