/*
 * Adapts the platform's vacuum gas type object to the SAL VacuumGasType, converting between the
 * two enums for target, actual and available values. Each access casts the object-model object to
 * xTInstrument.IVacuumGasType and calls it directly, so nothing is cached between reads. Both
 * conversion methods accept only the three oxygen-based types and throw SALVacuumException for
 * anything else.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectGasType : ObjectModelObject, IVacuumGasType
    {
        public OMObjectGasType(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #region IWritableTargetValue<VacuumGasType> Members

        public VacuumGasType TargetValue
        {
            get
            {
                enVacuumGasType serverGasType = ((xTInstrument.IVacuumGasType)OMObject).TargetValue;
                return ConvertFomServerType(serverGasType);
            }
            set
            {
                // Conversion happens before the platform call, so an unsupported SAL value throws
                // without reaching the platform; the request is sent as enCallType.Normal.
                enVacuumGasType serverGasType = ConvertToServerType(value);
                ((xTInstrument.IVacuumGasType)OMObject).SetTargetValue(serverGasType, global::Common.enCallType.Normal);
            }
        }

        #endregion

        #region IValue<TParameter> Members

        public VacuumGasType ActualValue
        {
            get
            {
                // Value is the platform's present gas type, while TargetValue above is the
                // requested one.
                enVacuumGasType serverGasType = ((xTInstrument.IVacuumGasType)OMObject).Value;
                return ConvertFomServerType(serverGasType);
            }
        }

        #endregion

        #region IEnumeration<VacuumGasType> Members
        public IList<VacuumGasType> AvailableStates
        {
            get
            {
                IVacuumGasTypes serverStates = ((xTInstrument.IVacuumGasType)OMObject).AvailableStates;

                IList<VacuumGasType> sateValues = new List<VacuumGasType>();
                // Only server states that are also allowed right now are kept. A listed server
                // state outside the three supported types throws during conversion instead of
                // being skipped.
                foreach (enVacuumGasType serverValue in serverStates)
                {
                    if (((xTInstrument.IVacuumGasType)OMObject).get_IsStateAllowed(serverValue))
                    { 
                        sateValues.Add(ConvertFomServerType(serverValue));
                    }
                }
                return new ReadOnlyCollection<VacuumGasType>(sateValues);
            }
        }

        public bool IsStateAllowed(VacuumGasType gasType)
        {
            // An unsupported SAL value throws here rather than returning false.
            enVacuumGasType serverValue = ConvertToServerType(gasType);

            return
                ((xTInstrument.IVacuumGasType)OMObject).get_IsStateAllowed(serverValue);
        }

        #endregion

        #region IActualValue<TParameter> Members
        public event EventHandler<EventArgs<VacuumGasType>> ActualValueChanged;
        #endregion

        #region IControllable Members
        public bool IsControllable
        {
            get
            {
                return ((xTInstrument.IVacuumGasType)OMObject).IsControllable;
            }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;

        #endregion

        #region ITargetValue<VacuumGasType> Members

        public event EventHandler<EventArgs<VacuumGasType>> TargetValueChanged;

        #endregion

        private VacuumGasType ConvertFomServerType(enVacuumGasType serverGasType)
        {
            // Oxygen, OxygenHydrogen and OxygenIsoSpaceHydrogen map one-to-one to the SAL members,
            // matching ConvertToServerType, so values round-trip.
            switch (serverGasType)
            {
                case enVacuumGasType.enVacuumGasOxygen:
                    return VacuumGasType.Oxygen;

                case enVacuumGasType.enVacuumGasOxygenHydrogen:
                    return VacuumGasType.OxygenHydrogen;

                case enVacuumGasType.enVacuumGasOxygenIsoSpaceHydrogen:
                    return VacuumGasType.OxygenWithIsoSpaceHydrogen;

                default:
                    throw new SALVacuumException("Unsupported gas type '" + serverGasType.ToString() + "'");
            }
        }

        private enVacuumGasType ConvertToServerType(VacuumGasType gasType)
        {
            switch (gasType)
            {
                case VacuumGasType.Oxygen:
                    return enVacuumGasType.enVacuumGasOxygen;

                case VacuumGasType.OxygenHydrogen:
                        return enVacuumGasType.enVacuumGasOxygenHydrogen;

                case VacuumGasType.OxygenWithIsoSpaceHydrogen:
                        return enVacuumGasType.enVacuumGasOxygenIsoSpaceHydrogen;

                default:
                        throw new SALVacuumException("Unsupported gas type '" + gasType.ToString() + "'");
            }
        }
    }
}
