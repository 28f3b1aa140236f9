/*
 * Wraps an object-model VacuumOnOffDevice as IVacuumOnOffDevice and exposes its name and a state
 * report. The constructor fetches the underlying device once. It builds the report from ReadState,
 * a lambda that translates each state through the shared static table, and the state handler
 * callbacks.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Common;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal partial class VacuumOnOffDevice : ObjectModelObject, IVacuumOnOffDevice
    {
        private readonly xTInstrument.VacuumOnOffDevice vacuumOnOffDevice;
        private readonly ActualValueReport<Vacuum.VacuumOnOffDeviceState, xTInstrument.VacuumOnOffDeviceState> stateReport;

        public VacuumOnOffDevice(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            vacuumOnOffDevice = GetOMObject<xTInstrument.VacuumOnOffDevice>();
            // Any instrument state missing from StateDictionary becomes Error, so it is never
            // reported as Off or Undefined.
            stateReport = new ActualValueReport<Vacuum.VacuumOnOffDeviceState, xTInstrument.VacuumOnOffDeviceState>(
                () => ReadState(),
                internalState => StateDictionary.TryGetValue(internalState, out var res) ? res : Vacuum.VacuumOnOffDeviceState.Error,
                AddStateHandler,
                RemoveStateHandler);
        }
        /// <summary>
        /// Static and shared by all instances. A static field initializer runs before any instance
        /// constructor, so the table is filled before the converter lambda can use it. Each of the
        /// four instrument states maps to the public state of the same name.
        /// </summary>
        private static readonly Dictionary<xTInstrument.VacuumOnOffDeviceState, Vacuum.VacuumOnOffDeviceState> StateDictionary
= new Dictionary<xTInstrument.VacuumOnOffDeviceState, Vacuum.VacuumOnOffDeviceState>
{
{ xTInstrument.VacuumOnOffDeviceState.VacuumOnOffDeviceStateError, Vacuum.VacuumOnOffDeviceState.Error },
{ xTInstrument.VacuumOnOffDeviceState.VacuumOnOffDeviceStateOff, Vacuum.VacuumOnOffDeviceState.Off },
{ xTInstrument.VacuumOnOffDeviceState.VacuumOnOffDeviceStateOn, Vacuum.VacuumOnOffDeviceState.On },
{ xTInstrument.VacuumOnOffDeviceState.VacuumOnOffDeviceStateUndefined, Vacuum.VacuumOnOffDeviceState.Undefined }
};

        public IActualValue<Vacuum.VacuumOnOffDeviceState> State => stateReport;
        public string Name => this.ObjectName;

        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is xTInstrument.VacuumOnOffDevice;
        }

        private xTInstrument.VacuumOnOffDeviceState ReadState()
        {
            // Set to default because GetState takes it by ref.
            xTInstrument.VacuumOnOffDeviceState result = default;
            ((xTInstrument.IVacuumOnOffDevice)vacuumOnOffDevice).GetState(ref result);
            return result;
        }
    }
}
