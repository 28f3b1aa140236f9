/*
 * Wraps one object-model MultiGIS port as a gas-injection port whose gas list is fixed at
 * construction to the gases of a single application. Heater, temperature and state queries fan out
 * over that gas array, and many members wrap failures in a logged SALGasInjectionException. The
 * heater, temperature-control and Open paths first re-assert the stored application on the port.
 * Open pushes cached duty cycles, opens the port and waits gas by gas for injection, while a
 * subscribed state handler throws if the port reports anything but injecting or timeout. Close
 * clears the open flag, unsubscribes, and waits for every gas and then the port to reach Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Implements both port interfaces over the same state; the needle is reachable only through
    /// the explicit IGisPort.Needle member.
    /// </summary>
    internal class MultiGisPort : IGisPort, IMultiGisPort
    {
        // Datamember uesd by constructor
        private readonly IGisNeedle gisNeedle;

        // Datamember used by GIS methods
        private bool portIsOpenOrOpening;
        /// <summary>
        /// Seconds, taken from settings when set and otherwise 1500. It is multiplied by 1000
        /// before each per-gas wait, so the default gives 1,500,000 ms for every gas in turn.
        /// </summary>
        private readonly int heatCoolTimeout;

        private const int defaultHeatCoolTimeout = 1500; // seconds
        /// <summary>
        /// Seconds for each open and close wait; the default 90 becomes 90,000 ms. It is applied
        /// separately to each gas and then to the port, so Close with three gases can wait up to 4
        /// × 90 s.
        /// </summary>
        private readonly int injectTimeout;
        private const int defaultInjectTimeout = 90; // seconds
        /// <summary>
        /// Kept after construction because Open(string) builds new gas objects on the same session.
        /// </summary>
        private readonly SessionInformation _sessionInfo;

        private readonly OMObjectMultiGisPort objectModelMultiGisPort;
        /// <summary>
        /// Gas objects for the constructor's application, built once. Every loop, name lookup and
        /// dictionary in this class works on this array; Open(string) builds its own array for its
        /// wait and leaves this one unchanged.
        /// </summary>
        private readonly OMObjectMultiGisGas[] gases;
        /// <summary>
        /// The application that VerifyApplication writes back to the port; GasType also returns it.
        /// </summary>
        private readonly string application = string.Empty;
        /// <summary>
        /// Kept so Open(string) can build gas paths the same way as the constructor.
        /// </summary>
        private readonly string portObjectModelName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiGisPort"/> class.
        /// </summary>
        public MultiGisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, MultiGisSettings multigisSettings, string portNumber, string appName)
        {
            _sessionInfo = sessionInfo;
            application = appName;
            // With portNumber "2" this gives "Instrument.MultiGIS.Port2", and each gas path
            // becomes "Instrument.MultiGIS.Port2.Gases." followed by the gas name.
            string objectModelName = "Instrument.MultiGIS.Port" + portNumber;
            this.portObjectModelName = objectModelName;
            this.objectModelMultiGisPort = new OMObjectMultiGisPort(this._sessionInfo, objectModelName);
            // The port object must exist first because the gas names are read from it for the
            // given application.
            this.gases = this.objectModelMultiGisPort.GetGasOMNamesInApplication(appName)
                .Select(gasName => new OMObjectMultiGisGas(this._sessionInfo, objectModelName + ".Gases." + gasName))
                .ToArray();

            string needleObjModelName = objectModelName + ".Nozzle";

            this.gisNeedle = Create<MultiGisNozzle, IGisNeedle>(gisNeedleControl, sessionInfo, multigisSettings, needleObjModelName);

            // The timeouts are fixed here; later changes to the settings object do not affect this
            // port.
            this.heatCoolTimeout = multigisSettings.IsHeatCoolTimeoutSet
                                       ? (int)multigisSettings.HeatCoolTimeout
                                       : defaultHeatCoolTimeout;

            this.injectTimeout = multigisSettings.IsInjectTimeoutSet
                                     ? (int)multigisSettings.InjectTimeout
                                     : defaultInjectTimeout;

            // Purge-related objects hang off the same port path with fixed suffixes and are
            // assigned only here.
            this.Purge = Create<GisPurge, IGisPurge>(sessionInfo, objectModelName + ".GISPurge");

            this.PurgeDuration = Create<PurgeDuration, IPurgeDuration>(sessionInfo, objectModelName + ".PurgeDuration");
            this.TimeBeforePurge = Create<TimeBeforePurge, ITimeBeforePurge>(sessionInfo, objectModelName + ".TimeBeforePurge");
            this.PurgeRecommendation = Create<PurgeRecommendation, IPurgeRecommendation>(sessionInfo, objectModelName + ".PurgeRecommended");
        }

        #region Pirvate methods

        /// <summary>
        /// Writes the stored application only when the port reports a different one, so a port left
        /// on another application, for example by Open(string), is switched back before gas
        /// operations.
        /// </summary>
        private void VerifyApplication()
        {
            if (application != objectModelMultiGisPort.Application)
            {
                objectModelMultiGisPort.Application = application;
            }
        }
        #endregion

        #region IGisPort interface

        IGisNeedle IGisPort.Needle
        {
            get
            {
                return this.gisNeedle;
            }
        }

        /// <summary>
        /// Returns the application name held since construction; it is not read from the hardware.
        /// </summary>
        public string GasType
        {
            get
            {
                try
                {
                    return this.application;
                }
                catch (Exception e)
                {
                    var salException = new SALGasInjectionException("Cannot get MultiGIS gas type", e);
                    LogException(salException);
                    throw salException;
                }
            }
        }

        public string Name
        {
            get
            {
                try
                {
                    return objectModelMultiGisPort.PortName;
                }
                catch (Exception e)
                {
                    var salException = new SALGasInjectionException("Cannot get MultiGIS port name", e);
                    LogException(salException);
                    throw salException;
                }
            }
        }

        /// <summary>
        /// Queries the port on every call rather than using the gas array, and returns a new list
        /// each time.
        /// </summary>
        public IList<string> GasNames
        {
            get
            {
                try
                {
                    return this.objectModelMultiGisPort.GetGasesInApplication(this.application).ToList();
                }
                catch (Exception e)
                {
                    var salException = new SALGasInjectionException("Cannot get MultiGIS gas names", e);
                    LogException(salException);
                    throw salException;
                }
            }
        }

        public void EnableTemperatureControl()
        {
            try
            {
                this.DoEnableTemperatureControl();
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot enable MultiGIS temperature control", e);
                LogException(salException);
                throw salException;
            }
        }

        public void DisableTemperatureControl()
        {
            try
            {
                this.DoDisableTemperatureControl();
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot disable MultiGIS temperature control", e);
                LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Calls the inner routine directly, so it blocks until every gas reaches its target
        /// temperature or the heat/cool wait runs out.
        /// </summary>
        public void SetTempatureToSetPoint()
        {
            this.DoEnableTemperatureControl();
        }

        /// <summary>
        /// True only when every gas reports ActiveAtSetPoint; the first gas in any other state
        /// returns false. With an empty gas array the loop is skipped and the result is true.
        /// </summary>
        public bool IsTemperatureAtSetPoint
        {
            get
            {
                try
                {
                    this.VerifyApplication();
                    for (int i = 0; i < this.gases.Length; ++i)
                    {
                        if (this.gases[i].GetTemperatureControlState() != GisTemperatureControlState.ActiveAtSetPoint)
                            return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    var salException = new SALGasInjectionException("Cannot determine if MultiGIS temperature is at setpoint value", e);
                    LogException(salException);
                    throw salException;
                }
            }
        }

        /// <summary>
        /// An unknown name makes GetMultiGisGas throw, which reaches the caller wrapped in the
        /// message for this method.
        /// </summary>
        public bool IsTemperatureOfSelectedGasAtSetPoint(string gasName)
        {
            try
            {

                this.VerifyApplication();
                var gas = this.GetMultiGisGas(gasName);
                return gas.GetTemperatureControlState() == GisTemperatureControlState.ActiveAtSetPoint;
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot determine if MultiGIS temperature is at setpoint value for gas: " + gasName, e);
                LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Calls On only when the gas is Off, so repeating the call on a heating gas changes
        /// nothing. It does not wait for the temperature.
        /// </summary>
        public void TurnHeaterOn(string gasName)
        {
            try
            {
                this.VerifyApplication();
                var gas = this.GetMultiGisGas(gasName);
                if (gas.GetTemperatureControlState() == GisTemperatureControlState.Off)
                {
                    gas.On();
                }
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot turn MultiGIS heater on for gas: " + gasName, e);
                LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Calls Off only when the gas is not already Off, and returns without waiting for the gas
        /// to reach Off.
        /// </summary>
        public void TurnHeaterOff(string gasName)
        {
            try
            {
                VerifyApplication();
                var gas = this.GetMultiGisGas(gasName);
                if (gas.GetTemperatureControlState() != GisTemperatureControlState.Off)
                {
                    gas.Off();
                }
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot turn MultiGIS heater off for gas: " + gasName, e);
                LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// The flag is cleared and the handler removed before the port is closed, because the
        /// handler throws on any state other than Injecting or Timeout while the flag is set, and
        /// closing produces such states.
        /// </summary>
        public void Close()
        {
            this.portIsOpenOrOpening = false;
            this.objectModelMultiGisPort.MultiGisGasesStateChanged -= this.ObjectModelMultiGisPort_MultiGisGasesStateChanged;
            this.objectModelMultiGisPort.Close();

            int injectTimeoutMs = this.injectTimeout * 1000;

            // Gases are checked in array order; the first gas that is not Closed within its wait
            // throws, and the remaining gases and the port-level state are not waited for.
            for (int i = 0; i < this.gases.Length; ++i)
            {
                MultiGisGasState singleGasState = this.gases[i].WaitForState(MultiGisGasState.Closed, injectTimeoutMs);
                if (singleGasState != MultiGisGasState.Closed)
                {
                    throw new SALGasInjectionException( string.Format(
                        "MultiGIS gas {0} has not stoped injection. Gas state = {1}",
                        this.gases[i].Name,
                        singleGasState.ToString()));
                }
            }

            // The port-level gases state is awaited only after every single gas has reported
            // Closed.
            MultiGisGasesState gasesState = this.objectModelMultiGisPort.WaitForGasesState(MultiGisGasesState.Closed, injectTimeoutMs);
            if (gasesState != MultiGisGasesState.Closed)
            {
                throw new SALGasInjectionException(String.Format("MultiGIS gasses state has not closed.  Gases state = " + gasesState));
            }
        }

        /// <summary>
        /// Waits on the constructor's gas array after pushing cached duty cycles.
        /// </summary>
        public void Open()
        {
            VerifyApplication();
            this.VerifyGasDutyCycles();
            OpenInternal();
        }

        /// <summary>
        /// Writes the application unconditionally and waits on new gas objects for that
        /// application. Duty cycles are still matched against the constructor's gases, and the next
        /// VerifyApplication call switches the port back.
        /// </summary>
        public void Open(string gasApplication)
        {
            objectModelMultiGisPort.Application = gasApplication;
            this.VerifyGasDutyCycles();
            OpenInternal(this.objectModelMultiGisPort.GetGasOMNamesInApplication(gasApplication)
                .Select(gasName => new OMObjectMultiGisGas(this._sessionInfo, this.portObjectModelName + ".Gases." + gasName))
                .ToArray());
        }

        private void OpenInternal()
        {
            this.OpenInternal(this.gases);
        }

        /// <summary>
        /// The flag is set and the handler subscribed before Open so that state changes raised
        /// during opening are checked. If a gas does not reach Injecting the exception leaves both
        /// in place; Close is what removes them.
        /// </summary>
        private void OpenInternal(OMObjectMultiGisGas[] openingGases)
        {
            this.portIsOpenOrOpening = true;
            this.objectModelMultiGisPort.MultiGisGasesStateChanged += this.ObjectModelMultiGisPort_MultiGisGasesStateChanged;
            this.objectModelMultiGisPort.Open();

            int injectTimeoutMs = this.injectTimeout * 1000;

            for (int i = 0; i < openingGases.Length; ++i)
            {
                // Each gas gets the full inject wait in turn, so the total can reach the gas count
                // times injectTimeout.
                MultiGisGasState singleGasState = openingGases[i].WaitForState(MultiGisGasState.Injecting, injectTimeoutMs);
                if (singleGasState != MultiGisGasState.Injecting)
                {
                    throw new SALGasInjectionException(string.Format(
                        "MultiGIS gas {0}is not injecting. Gas state = {1}",
                        openingGases[i].Name,
                        singleGasState.ToString()));
                }
            }
        }

        /// <summary>
        /// While the port is open or opening, any reported gases state other than Timeout or
        /// Injecting throws; a Closed report during that time raises InvalidOperationException.
        /// With the flag cleared every state is ignored.
        /// </summary>
        private void ObjectModelMultiGisPort_MultiGisGasesStateChanged(object sender, MultiGisGasesStateChangedEventArgs e)
        {
            if (this.portIsOpenOrOpening && !new[] { MultiGisGasesState.Timeout, MultiGisGasesState.Injecting }.Contains(e.State))
            {
                throw new InvalidOperationException(string.Format("MultiGisGasesState [{0}] was returned before the MGIS port was closed.", e.State));
            }
        }

        /// <summary>
        /// Does nothing until the GasDutyCycles getter has created the cache and it reports
        /// available. For each cached name that matches a gas with an available duty cycle, the
        /// cached value is written only when CompareTo(5, dutyCycle) reports a difference.
        /// </summary>
        private void VerifyGasDutyCycles()
        {
            if (this.gasDutyCycles != null && ((IIsAvailable)this.gasDutyCycles).IsAvailable)
            {
                foreach (var kvp in this.gasDutyCycles.GetValue())
                {
                    foreach (var gas in this.gases)
                    {
                        if (kvp.Key.Equals(gas.Name) && ((IIsAvailable)gas.DutyCycle).IsAvailable)
                        {
                            Percent dutyCycle = kvp.Value;
                            if (gas.DutyCycle.Value.CompareTo(5, dutyCycle) != 0)
                            {
                                gas.DutyCycle.Value = dutyCycle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read straight from the port without re-asserting the application.
        /// </summary>
        public GisValveState State
        {
            get
            {
                return this.objectModelMultiGisPort.GetValveState();
            }
        }

        /// <summary>
        /// Reads the first gas only; with an empty gas array the index throws, and nothing here
        /// wraps that exception.
        /// </summary>
        public Temperature Temperature
        {
            get
            {
                this.VerifyApplication();

                // In theory, all the gasses should have the same temperature
                return new Temperature(this.gases[0].GetTemperature());
            }
        }

        /// <summary>
        /// Always 0; this port does not report a delivery pressure.
        /// </summary>
        public double DeliveryPressure
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Covers every application on the port, not only the current one, and includes only
        /// applications with exactly one gas index, keyed by that index. With A → [3] and B → [1,
        /// 2] the result is {3: "A"}. Two single-gas applications on the same index make Add throw.
        /// </summary>
        public IDictionary<int, string> GasSlots
        {
            get
            {
                var gasSlotDictionary = new Dictionary<int, string>();
                var applications = this.objectModelMultiGisPort.GetGasApplications();
                for (int i = 0; i < applications.Length; i++)
                {
                    var gasIndexes = this.objectModelMultiGisPort.GetGasIndexesInApplication(applications[i]);
                    if (gasIndexes.Count() == 1)
                    {
                        gasSlotDictionary.Add(gasIndexes[0], applications[i]);
                    }
                }

                return gasSlotDictionary;
            }
        }

        /// <summary>
        /// Keyed by gas name, so two gases with the same name make Add throw; the same holds for
        /// the target temperature, presence and uptime dictionaries below.
        /// </summary>
        public IDictionary<string, Temperature> Temperatures
        {
            get
            {
                var temperatures = new Dictionary<string, Temperature>(this.gases.Length);

                for (int i = 0; i < this.gases.Length; ++i)
                {
                    temperatures.Add(this.gases[i].Name, new Temperature(this.gases[i].GetTemperature()));
                }

                return temperatures;
            }
        }

        public IDictionary<string, Temperature> TargetTemperatures
        {
            get
            {
                var temperatures = new Dictionary<string, Temperature>(this.gases.Length);

                for (int i = 0; i < this.gases.Length; ++i)
                {
                    temperatures.Add(this.gases[i].Name, new Temperature(this.gases[i].GetTargetTemperature()));
                }

                return temperatures;
            }
        }

        public IDictionary<string, bool> PhysicallyPresent
        {
            get
            {
                var physicallyPresent = new Dictionary<string, bool>(this.gases.Length);

                for (int i = 0; i < this.gases.Length; ++i)
                {
                    physicallyPresent.Add(this.gases[i].Name, this.gases[i].PhysicallyPresent);
                }

                return physicallyPresent;
            }
        }

        /// <summary>
        /// Unlike the heater methods, this does not re-assert the application before reading.
        /// </summary>
        public Temperature GetTemperatureForGas(string gasName)
        {
            try
            {
                var gas = this.GetMultiGisGas(gasName);
                return new Temperature(gas.GetTemperature());
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot get MultiGIS temperature for gas: " + gasName, e);
                LogException(salException);
                throw salException;
            }
        }

        public IDictionary<string, double> Uptimes
        {
            get
            {
                var uptimes = new Dictionary<string, double>(this.gases.Length);

                for (int i = 0; i < this.gases.Length; ++i)
                {
                    uptimes.Add(this.gases[i].Name, this.gases[i].Uptime);
                }

                return uptimes;
            }
        }

        #endregion

        #region gas duty cycles

        /// <summary>
        /// Null until the GasDutyCycles getter is first read; VerifyGasDutyCycles skips its work
        /// while it stays null.
        /// </summary>
        private IGasDutyCycles gasDutyCycles;

        /// <summary>
        /// Gets the gas duty cycles for all physically available gases.
        /// </summary>
        /// <value>The gas duty cycles for all physically available gases.</value>
        /// <remarks>
        /// Returns not null always.
        /// Contains enabled status. If MultiGIS does not provide duty cycles, they are not available.
        /// </remarks>
        public IGasDutyCycles GasDutyCycles
        {
            // The cache is created once. It is filled only if it reports available at creation,
            // and later reads return the same object without refilling it.
            get
            {
                // No dependancy on AvailableGases, as gas dutycycles can be set even when gas is not physically available
                if (this.gasDutyCycles == null)
                {
                    this.gasDutyCycles = new GasDutyCycles(this.gases.Length);
                    if (((IIsAvailable)this.gasDutyCycles).IsAvailable)
                    {
                        foreach (var gas in this.gases)
                        {
                            // Seeds the cache with each gas's current hardware duty cycle, which
                            // Open later writes back if the cache has been changed.
                            this.gasDutyCycles.GetValue().Add(gas.Name, gas.DutyCycle.Value);
                        }
                    }
                }

                return this.gasDutyCycles;
            }
        }

        #endregion

        /// <summary>
        /// Switches on every gas that is Off before waiting on any, so all gases heat at once. The
        /// waits then run one gas at a time, each with the full heat/cool timeout, and a gas whose
        /// wait does not end in Closed throws.
        /// </summary>
        private void DoEnableTemperatureControl()
        {
            try
            {
                VerifyApplication();

                for (int i = 0; i < gases.Length; ++i)
                {
                    if (gases[i].GetTemperatureControlState() == GisTemperatureControlState.Off)
                    {
                        gases[i].On();
                    }
                }

                // The default 1500 s becomes 1,500,000 ms.
                var heatCoolTimeoutMs = heatCoolTimeout * 1000;
                for (int i = 0; i < gases.Length; ++i)
                {
                    MultiGisGasState singleGasState = gases[i].WaitForReachTargetTemperature(heatCoolTimeoutMs);
                    if (singleGasState != MultiGisGasState.Closed)
                    {
                        throw new SALGasInjectionException(String.Format(
                            "Maximum wait time for reaching set temperature exceeded. MultiGIS gas = {0}; state = {1}",
                            gases[i].Name,
                            singleGasState.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot determine if MultiGIS temperature is at setpoint value", e);
                LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Same two-phase pattern as enabling. Every gas is switched off first, then each must
        /// report Off within the heat/cool wait or the method throws.
        /// </summary>
        public void DoDisableTemperatureControl()
        {
            try
            {
                VerifyApplication();

                for (int i = 0; i < gases.Length; ++i)
                {
                    if (gases[i].GetTemperatureControlState() != GisTemperatureControlState.Off)
                    {
                        gases[i].Off();
                    }
                }

                var heatCoolTimeoutMs = heatCoolTimeout * 1000;
                for (int i = 0; i < gases.Length; ++i)
                {
                    MultiGisGasState singleGasState = gases[i].WaitForState(MultiGisGasState.Off, heatCoolTimeoutMs);
                    if (singleGasState != MultiGisGasState.Off)
                    {
                        throw new SALGasInjectionException(String.Format(
                            "Maximum wait time for turning gas off exceeded. MultiGIS gas = {0}; state = {1}",
                            gases[i].Name,
                            singleGasState.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                var salException = new SALGasInjectionException("Cannot disable MultiGIS temperature control", e);
                LogException(salException);
                throw salException;
            }
        }


        /// <summary>
        /// Get the gas object by its name
        /// </summary>
        private OMObjectMultiGisGas GetMultiGisGas(string gasName)
        {
            // Matches the name with ordinal, case-sensitive equality and takes the first hit. A
            // null or unknown name finds nothing and throws.
            OMObjectMultiGisGas gas = this.gases.FirstOrDefault(g => g.Name == gasName);
            if (gas == null) throw new SALGasInjectionException("MultiGIS gas not found: " + gasName);
            return gas;
        }

        /// <summary>
        /// Gets the instance member gises purge.
        /// </summary>
        public IGisPurge Purge
        {
            // Set once in the constructor and never reassigned.
            get; private set;
        }
        public IPurgeDuration PurgeDuration
        {
            get; private set;
        }
        public ITimeBeforePurge TimeBeforePurge
        {
            get; private set;
        }
        public IPurgeRecommendation PurgeRecommendation
        {
            get; private set;
        }

    }
}
