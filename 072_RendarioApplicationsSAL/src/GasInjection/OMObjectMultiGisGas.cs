namespace Rendario.Applications.SAL.GasInjection
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    /**
     * <summary>
     * Class that contains all methodes to control MultiGis gases
     * </summary>
     */
    internal class OMObjectMultiGisGas : ObjectModelObject
    {
        public OMObjectMultiGisGas(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Gets the name of the gas.
        /// </summary>
        public string Name
        {
            get { return ((IMultiGisGas)OMObject).Name; }
        }

        /// <summary>
        /// Gets the uptime of the gas.
        /// </summary>
        public double Uptime
        {
            get { return ((IMultiGisGas)OMObject).Uptime; }
        }

        /// <summary>
        /// Turns on the gas.
        /// </summary>
        /// <exception cref="SALGasInjectionException">Turning on the gas failed.</exception>
        public void On()
        {
            var gas = (IMultiGisGas)OMObject;

            try
            {
                gas.On();
            }
            catch (Exception exception)
            {
                throw new SALGasInjectionException(
                    string.Format("Cannot turn on MultiGIS gas = {0}: {1}", gas.Name,
                        exception.Message), exception);
            }
        }

        /// <summary>
        /// Turns off the gas.
        /// </summary>
        /// <exception cref="SALGasInjectionException">Turning off the gas failed.</exception>
        public void Off()
        {
            var gas = (IMultiGisGas)OMObject;

            try
            {
                gas.Off();
            }
            catch (Exception exception)
            {
                throw new SALGasInjectionException(
                    string.Format("Cannot turn off MultiGIS gas = {0}: {1}", gas.Name,
                        exception.Message), exception);
            }
        }

        /// <summary>
        /// Waits maximum <paramref name="timeout"/> milliseconds for <see cref="MultiGisGasState.Ready"/> state to be reached. If timeout reached,
        /// the last known state is returned.
        /// </summary>
        /// <param name="timeout">Maximum time in ms that the method should wait for target temperature to be reached.</param>
        /// <returns>Returns <see cref="MultiGisGasState.Ready"/> or the last known gas state on timeout.</returns>
        public MultiGisGasState WaitForReachTargetTemperature(int timeout)
        {
            // Polls every 250 ms; Idle, Cooling and Heating mean keep waiting, while Aborted and
            // fault states throw at once.
            var gas = (IMultiGisGas)OMObject;

            var begin = Environment.TickCount;

            do
            {
                switch (gas.State)
                {
                    case MultiGisGasState.Ready:
                        return MultiGisGasState.Ready;
                    case MultiGisGasState.Idle:
                    case MultiGisGasState.Cooling:
                    case MultiGisGasState.Heating:
                        Sleeping.Sleep(250);
                        break;
                    case MultiGisGasState.Aborted:
                        throw new SALGasInjectionException("MultiGIS gas heating/cooling was aborted");
                    case MultiGisGasState.Detecting:
                    case MultiGisGasState.Error:
                    case MultiGisGasState.NotInstalled:
                    case MultiGisGasState.Resetting:
                        throw new SALGasInjectionException(string.Format("Unexpected MultiGisGas state '{0}'",
                            gas.State));
                    default:
                        throw new SALGasInjectionException(string.Format("MultiGisGas state '{0}' not supported",
                            gas.State));
                }
            }
            while (Environment.TickCount - begin + 250 < timeout);

            // On timeout the state is read once more, so it can differ from the last state seen
            // inside the loop, and can even be Ready.
            return gas.State;
        }

        /// <summary>
        /// Waits <paramref name="timeout"/> milliseconds for the specified <paramref name="state"/>. If timeout reached,
        /// the actual state is returned.
        /// </summary>
        /// <param name="state">Expected MultiGIS gas state.</param>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <returns>Returns the last known gas state after the wait process has been completed.</returns>
        /// <exception cref="SALGasInjectionException">Waiting failed.</exception>
        public MultiGisGasState WaitForState(MultiGisGasState state, int timeout)
        {
            var multiGasGas = (IMultiGisGas)OMObject;

            try
            {
                return multiGasGas.WaitForState(state, timeout);
            }
            catch (Exception exception)
            {
                throw new SALGasInjectionException(
                    string.Format("Wait for state {0} failed for MultiGIS gas = {1}: {2}", state.ToString(),
                        multiGasGas.Name, exception.Message), exception);
            }
        }

        public GisTemperatureControlState GetTemperatureControlState()
        {
            // BoosterActive and BoosterReady are handled here but not by the wait loop above,
            // which throws on them as unsupported.
            var multiGisState = ((IMultiGisGas)OMObject).State;
            switch (multiGisState)
            {
                case MultiGisGasState.BoosterActive:
                case MultiGisGasState.Idle:
                case MultiGisGasState.Heating:
                case MultiGisGasState.Cooling:
                    return GisTemperatureControlState.ActiveRegulating;
                case MultiGisGasState.BoosterReady:
                case MultiGisGasState.Ready:
                case MultiGisGasState.Detecting:
                    return GisTemperatureControlState.ActiveAtSetPoint;
                case MultiGisGasState.NotInstalled:
                case MultiGisGasState.Error:
                case MultiGisGasState.Resetting:
                case MultiGisGasState.NoTempFeedback:
                    return GisTemperatureControlState.Unavailable;
                case MultiGisGasState.Aborted:
                    return GisTemperatureControlState.Inactive;
            }
            // Reached only for states not listed in the switch, which has no default branch.
            throw new SALGasInjectionException(string.Format("MultiGisGas state '{0}' not supported", multiGisState));
        }

        public double GetTemperature()
        {
            // Reads and writes of the target use the cartridge heaters only, while the setter lets
            // the caller choose the heater.
            return GetOMObject<IMultiGisGas>().get_ActualTemperature(MultiGisGasHeaters.CartridgeHeaters);
        }

        public double GetTargetTemperature()
        {
            return GetOMObject<IMultiGisGas>().get_TargetTemperature(MultiGisGasHeaters.CartridgeHeaters);
        }

        public void SetTargetTemperature(MultiGisGasHeaters heaterSelect, double targetTemperature)
        {
            GetOMObject<IMultiGisGas>().set_TargetTemperature(heaterSelect, targetTemperature);
        }

        public bool PhysicallyPresent
        {
            get { return ((IMultiGisGas)OMObject).PhysicallyPresent; }
        }

        public IDutyCycle DutyCycle
        {
            // Each get returns a new wrapper over the gas object; the setter copies only the value
            // into another new wrapper.
            get { return new DutyCycle((IMultiGisGas)OMObject); }
            set { ((IDutyCycle)new DutyCycle((IMultiGisGas)OMObject)).Value = value.Value; }
        }
    }
}
