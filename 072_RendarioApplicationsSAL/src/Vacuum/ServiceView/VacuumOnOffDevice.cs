/*
 * Wraps one vacuum on/off device from the scheme as a service view element that exposes a single
 * live state. The report reads the raw state through GetState and translates it into the session
 * enumeration with a static lookup table. It hooks the device's StateChanged event for updates.
 * Model creates this class by reflection when CheckType matches.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class VacuumOnOffDevice : ObjectModelObject, IVacuumOnOffDevice, IServiceViewElement
    {
        // The state from the OM must be converted to the state of the Session object model interface.
        private static readonly Dictionary<XT.Instrument.gen.VacuumOnOffDeviceState, Vacuum.VacuumOnOffDeviceState>
            StateDictionary = new Dictionary<XT.Instrument.gen.VacuumOnOffDeviceState, Vacuum.VacuumOnOffDeviceState>
            {
                {XT.Instrument.gen.VacuumOnOffDeviceState.VacuumOnOffDeviceStateUnknown, Vacuum.VacuumOnOffDeviceState.StateUnknown},
                {XT.Instrument.gen.VacuumOnOffDeviceState.VacuumOnOffDeviceStateHighVacuum, Vacuum.VacuumOnOffDeviceState.StateHighVacuum},
                {XT.Instrument.gen.VacuumOnOffDeviceState.VacuumOnOffDeviceStateStandby, Vacuum.VacuumOnOffDeviceState.StateStandby},
                {XT.Instrument.gen.VacuumOnOffDeviceState.VacuumOnOffDeviceStateTimeout, Vacuum.VacuumOnOffDeviceState.StateTimeout},
            };

        private readonly XT.Instrument.gen.VacuumOnOffDevice _vacuumOnOffDevice;
        private readonly ActualValueReport<Vacuum.VacuumOnOffDeviceState, XT.Instrument.gen.VacuumOnOffDeviceState> _stateReport;

        public VacuumOnOffDevice(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // Fetched once; the reader and both handler delegates close over this same object.
            _vacuumOnOffDevice = GetOMObject<XT.Instrument.gen.VacuumOnOffDevice>();
            // Example: a raw standby state read from the device comes out of the converter as
            // StateStandby.
            _stateReport = new ActualValueReport<Vacuum.VacuumOnOffDeviceState, XT.Instrument.gen.VacuumOnOffDeviceState>(
                () =>
                {
                    XT.Instrument.gen.VacuumOnOffDeviceState ccState = default(XT.Instrument.gen.VacuumOnOffDeviceState);
                    _vacuumOnOffDevice.GetState(out ccState);
                    return ccState;
                }, 
                internalState =>
                {
                    Vacuum.VacuumOnOffDeviceState state = Vacuum.VacuumOnOffDeviceState.Undefined;
                    StateDictionary.TryGetValue(internalState, out state);
                    return state;
                },
                handler => _vacuumOnOffDevice.StateChanged += new XT.Instrument.gen.IVacuumOnOffDeviceEvents_OnStateChangedEventHandler(handler),
                handler => _vacuumOnOffDevice.StateChanged -= new XT.Instrument.gen.IVacuumOnOffDeviceEvents_OnStateChangedEventHandler(handler));
        }
        
        /// <summary>
        /// Returns the same report object on every access.
        /// </summary>
        public IActualValue<Vacuum.VacuumOnOffDeviceState> State { get { return _stateReport; } }
        
        public string Name { get { return ObjectName; } }

        /// <summary>
        /// Any object of the object-model on/off device type passes and gets one VacuumOnOffDevice
        /// in the service view.
        /// </summary>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return (omObject is XT.Instrument.gen.VacuumOnOffDevice);
        }
    }
}
