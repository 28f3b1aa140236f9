using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    /// <summary>
    /// Virtual wrapper class for accessing VacuumValve object model element.
    /// </summary>
    internal class VacuumValve : ObjectModelObject, IVacuumValve
    {
        #region Member

        private readonly Rendario.XT.Instrument.gen.VacuumValve valve;

        /// <summary>
        /// Static and shared by all valves; it maps each object model valve state one to one onto
        /// the service state of the same name.
        /// </summary>
        private static readonly Dictionary<Rendario.XT.Instrument.gen.VacuumValveState, VacuumValveState> StateDictionary =
        new Dictionary<Rendario.XT.Instrument.gen.VacuumValveState, VacuumValveState>()
        {
                    { Rendario.XT.Instrument.gen.VacuumValveState.Close, VacuumValveState.Close },
                    { Rendario.XT.Instrument.gen.VacuumValveState.Open, VacuumValveState.Open },
                    { Rendario.XT.Instrument.gen.VacuumValveState.Closing, VacuumValveState.Closing },
                    { Rendario.XT.Instrument.gen.VacuumValveState.Error, VacuumValveState.Error },
                    { Rendario.XT.Instrument.gen.VacuumValveState.OpeningClosingBlocked, VacuumValveState.OpeningClosingBlocked },
                    { Rendario.XT.Instrument.gen.VacuumValveState.Opening, VacuumValveState.Opening }
        };

       /// <summary>
       /// Holds the converted valve state; it is refreshed whenever the valve raises
       /// ApplicationFunctionChanged.
       /// </summary>
       private readonly ActualValueReport<VacuumValveState, Rendario.XT.Instrument.gen.VacuumValveState> stateReport;

        #endregion
        #region Constructor
        /// <summary>
        /// Creates a new instance of VacuumValve.
        /// </summary>
        /// <param name="omObject">
        /// The observable object model object the current (wrapper element) object is related to.
        /// </param>
        /// <param name="name">
        /// The containing class supplies the name of the object model element it represents.
        /// </param>
        public VacuumValve(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            this.valve = this.GetOMObject<Rendario.XT.Instrument.gen.VacuumValve>();

            stateReport = new ActualValueReport<VacuumValveState, Rendario.XT.Instrument.gen.VacuumValveState>(
                 () =>
                 {
                     Rendario.XT.Instrument.gen.VacuumValveState internalState;
                     this.valve.GetState(out internalState);
                     return internalState;
                 },
               internalState =>
                 {
                     // The Close default set here does not survive a miss: TryGetValue overwrites
                     // the out value with default(VacuumValveState) when the key is absent.
                     VacuumValveState state = VacuumValveState.Close;
                     // So an unmapped raw state is reported as the enum's default member, not
                     // necessarily Close.
                     StateDictionary.TryGetValue(internalState, out state);
                     return state;
                 },
                 handler => this.valve.ApplicationFunctionChanged += handler,
                 handler => this.valve.ApplicationFunctionChanged -= handler);
        }
        #endregion
        #region Property
        /// <summary>
        /// Gets the VacuumValve state.
        /// </summary>
        public IActualValue<VacuumValveState> State
        {
            get
            {
                return this.stateReport;
            }
        }

        /// <summary>
        /// The name of the object represented by this wrapper class.
        /// </summary>
        public string Name
        {
            get
            {
                return this.ObjectName;
            }
        }
        #endregion
        #region StaticMethod
        /// <summary>
        /// Checks whether the passed RendarioObjectmodelObject matches with the type of the wrapper targeted.
        /// </summary>
        /// <param name="omObject">
        /// The RendarioObjectmodelObject to check for type match.
        /// </param>
        /// <returns>
        /// Returns a boolean indicating whether the passed RendarioObjectmodelObject matches with the type of
        /// the wrapper targeted.
        /// </returns>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            // Uses the fully qualified object model type, because this wrapper class has the same
            // simple name.
            return omObject is Rendario.XT.Instrument.gen.VacuumValve;
        }
        #endregion
    }
}
