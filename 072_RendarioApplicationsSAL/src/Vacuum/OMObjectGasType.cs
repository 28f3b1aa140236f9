/*
 * Adapts the platform's vacuum gas-type object to the SAL VacuumGasType enum. Every read casts
 * OMObject to the platform IVacuumGasType and converts the result with ConvertFomServerType.
 * Writes and the IsStateAllowed query convert SAL values with ConvertToServerType first. Both
 * converters cover the same four gas types and throw SALVacuumException, naming the value, for
 * anything else. Each property reads the platform directly rather than caching.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectGasType : ObjectModelObject, IVacuumGasType
    {
        public OMObjectGasType(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #region ITargetValue<VacuumGasType> Members

        public VacuumGasType TargetValue
        {
            get
            {
                enVacuumGasType serverGasType = ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).TargetValue;
                return ConvertFomServerType(serverGasType);
            }
            // Sends an asynchronous move and returns without waiting. ActualValue can still show
            // the old gas type until the platform finishes.
            set
            {
                var serverGasType = ConvertToServerType(value);
                ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).SetTargetValue(serverGasType, enCallType.enAsync_Move);
            }
        }
        public event EventHandler<Rendario.EventArgs<VacuumGasType>> TargetValueChanged;

        #endregion

        #region IActualValue<VacuumGasType> Members

        public VacuumGasType ActualValue
        {
            get
            {
                enVacuumGasType serverGasType = ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).Value;
                return ConvertFomServerType(serverGasType);
            }
        }
        public event EventHandler<Rendario.EventArgs<VacuumGasType>> ActualValueChanged;
        #endregion

        #region IAvailableStates<VacuumGasType> Members

        public IList<VacuumGasType> AvailableStates
        {
            get
            {
                IVacuumGasTypes omStates = ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).AvailableStates;

                IList<VacuumGasType> result = new List<VacuumGasType>();
                // Keeps only the gas types the platform currently allows, converting each one. The
                // result is a read-only wrapper, and one unmapped platform value makes the whole
                // getter throw.
                foreach (enVacuumGasType omVacuumGasType in omStates)
                {
                    if (((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).get_IsStateAllowed(omVacuumGasType))
                    {
                        result.Add(ConvertFomServerType(omVacuumGasType));
                    }
                }
                return new ReadOnlyCollection<VacuumGasType>(result);
            }
        }
        /// <summary>
        /// The SAL value is converted before the platform is asked. An unsupported SAL value
        /// therefore throws SALVacuumException instead of returning false.
        /// </summary>
        public bool IsStateAllowed(VacuumGasType gasType)
        {
            enVacuumGasType serverGasType = ConvertToServerType(gasType);
            return ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).get_IsStateAllowed(serverGasType);
        }
        #endregion

        #region  IControllable Members

        public bool IsControllable
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IVacuumGasType)OMObject).IsControllable;
            }
        }
        public event EventHandler<Rendario.EventArgs<Boolean>> ControllableChanged;
        #endregion

        /// <summary>
        /// The two converters are inverses over four values. For example, GN2 maps to
        /// enVacuumGasType_GN2 and back to GN2, and UnKnown round-trips the same way.
        /// </summary>
        private VacuumGasType ConvertFomServerType(enVacuumGasType serverGasType)
        {
            switch (serverGasType)
            {
                case enVacuumGasType.enVacuumGasType_UnKnown:
                    return VacuumGasType.UnKnown;

                case enVacuumGasType.enVacuumGasType_Air:
                    return VacuumGasType.Air;

                case enVacuumGasType.enVacuumGasType_GN2:
                    return VacuumGasType.GN2;

                case enVacuumGasType.enVacuumGasType_LongTermAir:
                    return VacuumGasType.LongTermAir;

                default:
                    throw new SALVacuumException("Unsupported gas type '" + serverGasType.ToString() + "'");
            }
        }

        private enVacuumGasType ConvertToServerType(VacuumGasType gasType)
        {
            switch (gasType)
            {
                case VacuumGasType.UnKnown:
                    return enVacuumGasType.enVacuumGasType_UnKnown;

                case VacuumGasType.Air:
                    return enVacuumGasType.enVacuumGasType_Air;

                case VacuumGasType.GN2:
                    return enVacuumGasType.enVacuumGasType_GN2;

                case VacuumGasType.LongTermAir:
                    return enVacuumGasType.enVacuumGasType_LongTermAir;

                default:
                    throw new SALVacuumException("Unsupported gas type '" + gasType.ToString() + "'");
            }
        }
    }
}
