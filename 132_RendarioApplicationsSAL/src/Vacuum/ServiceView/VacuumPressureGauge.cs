/*
 * Wraps a vacuum gauge node of the service view scheme as a SAL element that exposes its pressure
 * and state as actual values. Each value is a report built on a private reader that queries the
 * gauge, plus a conversion into the SAL type. Raw doubles become Pressure, and instrument gauge
 * states are mapped through a static table.
 */
using System.Collections.Generic;

using Rendario.Common.Quantities;

using xTInstrument;

using Microscope = global::Common.RendarioObjectmodelObject;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class VacuumPressureGauge : Infrastructure.ObjectModelObject, Vacuum.ServiceView.IVacuumPressureGauge
    {
        private readonly VacuumGauge gauge;
        private readonly Infrastructure.ActualValueReport<Pressure, double> pressure;
        private readonly Infrastructure.ActualValueReport<VacuumGaugeState, xTInstrument.VacuumGaugeState> state;

        #region Constructors and Destructor

        public VacuumPressureGauge(Microscope omObject, string name)
            : base(omObject, name)
        {
            // Casts the object model node to the gauge interface; Model only creates this class
            // after CheckType has accepted the node.
            this.gauge = this.GetOMObject<VacuumGauge>();
            // Reads go through GaugePressure and wrap the double in a Pressure; the two remaining
            // callbacks do nothing.
            this.pressure = new Infrastructure.ActualValueReport<Pressure, double>(this.GaugePressure, p => new Pressure(p), _ => { }, _ => { });
            // Translates the instrument state into the SAL state of the same name by looking it up
            // in stateDictionary.
            this.state = new Infrastructure.ActualValueReport<VacuumGaugeState, xTInstrument.VacuumGaugeState>(this.GaugeState, internalState => { VacuumGaugeState result = VacuumGaugeState.VacuumGaugeStateError; stateDictionary.TryGetValue(internalState, out result); return result; }, _ => { }, _ => { });
        }

        #endregion

        #region Properties

        public SAL.IActualValue<Pressure> Pressure
        {
            get
            {
                return this.pressure;
            }
        }

        /// <summary>
        /// Predicate used by Model's check list: true for nodes implementing VacuumGauge, false
        /// otherwise, including for null.
        /// </summary>
        public static bool CheckType(Microscope omObject)
        {
            return omObject is VacuumGauge;
        }

        public SAL.IActualValue<VacuumGaugeState> State
        {
            get
            {
                return this.state;
            }
        }

        #endregion

        /// <summary>
        /// Holds one entry per instrument gauge state, eight in all, each mapped to the SAL value
        /// with the same name. Because the field is static, it is built before any instance's
        /// conversion lambda can use it.
        /// </summary>
        private static Dictionary<xTInstrument.VacuumGaugeState, VacuumGaugeState> stateDictionary = new Dictionary<xTInstrument.VacuumGaugeState, VacuumGaugeState>
        {
            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateOff,
                VacuumGaugeState.VacuumGaugeStateOff
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateOn,
                VacuumGaugeState.VacuumGaugeStateOn
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateUnder,
                VacuumGaugeState.VacuumGaugeStateUnder
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateOver,
                VacuumGaugeState.VacuumGaugeStateOver
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateGood,
                VacuumGaugeState.VacuumGaugeStateGood
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateBad,
                VacuumGaugeState.VacuumGaugeStateBad
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateError,
                VacuumGaugeState.VacuumGaugeStateError
            },

            {
                xTInstrument.VacuumGaugeState.VacuumGaugeStateUnknown,
                VacuumGaugeState.VacuumGaugeStateUnknown
            }
        };

        private double GaugePressure()
        {
            // The instrument returns the reading through an out parameter.
            this.gauge.GetPressure(out double pressure);
            return pressure;
        }

        private xTInstrument.VacuumGaugeState GaugeState()
        {
            // GetState takes its argument by ref, so it is set to the enum default before the
            // call.
            xTInstrument.VacuumGaugeState result = default(xTInstrument.VacuumGaugeState);
            this.gauge.GetState(ref result);
            return result;
        }

        /// <summary>
        /// This is the name Model writes to its log: the object name this instance was created
        /// with.
        /// </summary>
        public string Name => ObjectName;
    }
}
