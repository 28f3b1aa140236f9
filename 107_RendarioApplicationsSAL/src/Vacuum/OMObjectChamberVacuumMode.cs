/*
 * Two object-model types that report fixed values. The chamber vacuum mode is always Normal, the
 * gas type is always Dry, neither is controllable, and both setters discard what they are given.
 * The mode type throws away any event subscription. The gas type declares real events that nothing
 * here raises, with warning 67 suppressed for them.
 */
using System;
using System.Collections.Generic;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
        internal class OMObjectChamberVacuumMode : ObjectModelObject, IVacuumMode
        {
            public OMObjectChamberVacuumMode(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
            { }

            public VacuumMode TargetValue
            {
                // Reads return Normal whatever was assigned before, since the setter stores
                // nothing.
                get { return VacuumMode.Normal; }
                set { }
            }

            public VacuumMode ActualValue
            {
                get { return VacuumMode.Normal; }
            }

            public IList<VacuumMode> AvailableStates
            {
                get
                {
                    // A new list is built on each read, so a caller changing it does not affect
                    // later reads; it offers three modes although target and actual stay Normal.
                    return new List<VacuumMode>()
                    {
                        VacuumMode.Normal,
                        VacuumMode.High,
                        VacuumMode.UltraHigh
                    };
                }
            }

            public bool IsControllable
            {
                get { return false; }
            }

            public event EventHandler<EventArgs<VacuumMode>> ActualValueChanged
            {
                // Subscribing and unsubscribing store nothing, so handlers are never called and
                // never kept alive by this object.
                add { }
                remove { }
            }

            public event EventHandler<EventArgs<VacuumMode>> TargetValueChanged
            {
                add { }
                remove { }
            }

            public event EventHandler<EventArgs<bool>> ControllableChanged
            {
                add { }
                remove { }
            }
        }

         internal class OMObjectGasType : ObjectModelObject, IVacuumGasType
        {
            public OMObjectGasType(SessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
            { }

            public VacuumGasType TargetValue
            {
                // Always Dry, both before and after any assignment.
                get { return VacuumGasType.Dry; }
                set { }
            }

            public VacuumGasType ActualValue
            {
                get { return VacuumGasType.Dry; }
            }

            public IList<VacuumGasType> AvailableStates
            {
                // Empty, which agrees with IsStateAllowed returning false for every gas type.
                get { return new List<VacuumGasType>(); }
            }

            public bool IsStateAllowed(VacuumGasType gasType)
            {
                return false;
            }

            public bool IsControllable
            {
                get { return false; }
            }

#pragma warning disable 67
            public event EventHandler<EventArgs<VacuumGasType>> ActualValueChanged;
            public event EventHandler<EventArgs<bool>> ControllableChanged;
            public event EventHandler<EventArgs<VacuumGasType>> TargetValueChanged;
#pragma warning restore 67
        }
}
