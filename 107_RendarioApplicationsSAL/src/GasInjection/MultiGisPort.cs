using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Collections.Generic;
using System.Threading;
using Rendario.Common.Types;
using System.Linq;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// The MultiGIS port pass through class.
    /// </summary>
    internal class MultiGisPort : GisPort, IMultiGisPort
    {
        #region Private Variables

        /// <summary>
        /// The needle is created per port under the name "MultiGIS.Needle", so every multi port
        /// gets its own nozzle with that same name.
        /// </summary>
        private IGisNeedle gisNeedle;
        private IGasDutyCycles gasDutyCycles;

        private Dictionary<string, Temperature> temperatures;
        private Dictionary<string, Temperature> targetTemperatures;
        private Dictionary<int, string> gasesDict = new Dictionary<int, string>();
        private Dictionary<string, bool> physicallyPresent;
        private Dictionary<string, double> uptimes;
        #endregion

        /// <summary>
        /// Initializes a new instance of the MultiGIS port class.
        /// </summary>
        /// <param name="gisNeedleControl">GIS needle control object.</param>
        /// <param name="sessionInfo">Session information.</param>
        /// <param name="gisSettings">GIS settings.</param>
        /// <param name="gasTypeName">GIS gas type name.</param>
        /// <param name="port">Object model port number.</param>
        public MultiGisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, GisSettings gisSettings, string gasTypeName, int port)
            : base(gisNeedleControl, sessionInfo, gisSettings, gasTypeName, port)
        {
            string gisNeedleObjectModelName = string.Format("{0}", "MultiGIS.Needle");
            this.gisNeedle = SalLogger.Create<MultiGisNozzle, IGisNeedle>(gisNeedleControl, sessionInfo, gisNeedleObjectModelName);
        }

        #region IGisPort Properties
        /// <summary>
        /// Gets the needle for the multiGIS port.
        /// </summary>
        public override IGisNeedle Needle
        {
            get
            {
                return this.gisNeedle;
            }
        }

        /// <summary>
        /// Gets the name of the multiGIS port.
        /// </summary>
        public override string Name
        {
            get
            {
                try
                {
                    // Just the port number, without the "Port " prefix the base class adds, so the
                    // dictionaries below are keyed by "3" rather than "Port 3".
                    return this.port.ToString();
                }
                catch (Exception ex)
                {
                    SALGasInjectionException gisException = new SALGasInjectionException("Cannot get GIS port name", ex);
                    SalLogger.LogException(gisException);
                    throw gisException;
                }
            }
        }
        #endregion

        #region IMultiGisPort Properties

        /// <summary>
        /// Gets the gas duty cycle of the multiGIS port.
        /// </summary>
        public IGasDutyCycles GasDutyCycles
        {
            get
            {
                // Built on first access with a single entry: this port's name at a fraction of 1,
                // that is 100%.
                if (this.gasDutyCycles == null)
                {
                    this.gasDutyCycles = new GasDutyCycles(1);
                    this.gasDutyCycles.GetValue().Add(this.Name, new Percent(1, PercentType.AsFraction));
                }

                return this.gasDutyCycles;
            }
        }


        /// <summary>
        /// Gets the dictionary of gases configured on the gas slots of the multiGIS port.
        /// </summary>
        public IDictionary<int, string> GasSlots
        {
            get
            {
                // An empty slot table is filled on read with slot 1 mapped to this port's name. If
                // a caller clears it, the entry comes back on the next read.
                if (this.gasesDict.Count == 0)
                {
                    this.gasesDict.Add(1, this.Name);
                }

                return this.gasesDict;
            }
        }

        /// <summary>
        /// Gets the dictionary of temperatures of the multiGIS port.
        /// </summary>
        public IDictionary<string, Temperature> Temperatures
        {
            get
            {
                // Each dictionary below is created on first read with one entry keyed by Name;
                // later reads return the same instance.
                if (this.temperatures == null)
                {
                    this.temperatures = new Dictionary<string, Temperature>(1);
                    // 20 in kelvin, while the Temperature property uses the default unit for the
                    // same number.
                    this.temperatures.Add(this.Name, new Temperature(20, TemperatureUnit.K));
                }

                return temperatures;
            }
        }

        /// <summary>
        /// Gets the dictionary of target temperatures of the multiGIS port.
        /// </summary>
        public IDictionary<string, Temperature> TargetTemperatures
        {
            get
            {
                if (this.targetTemperatures == null)
                {
                    this.targetTemperatures = new Dictionary<string, Temperature>(1);
                    this.targetTemperatures.Add(this.Name, new Temperature(20, TemperatureUnit.K));
                }

                return targetTemperatures;
            }
        }

        /// <summary>
        /// Gets the dictionary containing information if the gases configured on the multiGIS port
        /// were physically present and determined by the resistance of the key.
        /// </summary>
        public IDictionary<string, bool> PhysicallyPresent
        {
            get
            {
                if (this.physicallyPresent == null)
                {
                    this.physicallyPresent = new Dictionary<string, bool>(1);
                    // The gas is reported as not physically present.
                    this.physicallyPresent.Add(this.Name, false);
                }

                return physicallyPresent;
            }
        }

        /// <summary>
        /// Gets the dictionary containing information about allowed usage time of the multiGIS 
        /// port gas(es).
        /// </summary>
        public IDictionary<string, double> Uptimes
        {
            get
            {
                if (this.uptimes == null)
                {
                    this.uptimes = new Dictionary<string, double>(1);
                    this.uptimes.Add(this.Name, 0);
                }

                return uptimes;
            }
        }

        /// <summary>
        /// Gets the list of possible gas names.
        /// </summary>
        public IList<string> GasNames
        {
            get
            {
                // A new list on every call, so changes by a caller are not kept.
                IList<string> list = new List<string>{ "Pt dep", "Dx del"};
                return list;
            }
        }
        #endregion

        #region IMultiGisPort Methods

        /// <summary>
        /// Turn on the multiGIS heater.
        /// </summary>
        /// <param name="gasName">Gas name to be applied.</param>
        public void TurnHeaterOn(string gasName)
        {
            try
            {
                // Uses this class's own DoSetTemperature, which sets the base class's fields.
                System.Threading.Thread tempera = new System.Threading.Thread(DoSetTemperature);

                tempera.Start();
            }
            catch (Exception ex)
            {
                SALGasInjectionException gisException = new SALGasInjectionException("Cannot turn MultiGIS heater on for gas: " + gasName, ex);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Turn off the multiGIS heater.
        /// </summary>
        /// <param name="gasName">Gas name which has to be turned off.</param>
        public void TurnHeaterOff(string gasName)
        {
            try
            {
                // Resets the base class's fields, with no open-valve check like the one in
                // DisableTemperatureControl.
                this.state = GisValveState.Unknown;
                this.isTemperatureAtSetPoint = false;
            }
            catch (Exception ex)
            {
                SALGasInjectionException gisException = new SALGasInjectionException("Cannot turn MultiGIS heater off for gas: " + gasName, ex);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Gets the actual temperature of the key for a specified gas.
        /// </summary>
        /// <param name="gasName">Name of the gas.</param>
        /// <returns>Actual temperature of the key.</returns>
        public Temperature GetTemperatureForGas(string gasName)
        {
            return new Temperature(20);
        }

        /// <summary>
        /// Determines if the current multiGIS temperature is at setpoint.
        /// </summary>
        /// <param name="gasName">Name of the gas.</param>
        public bool IsTemperatureOfSelectedGasAtSetPoint(string gasName)
        {
            try
            {
                return this.isTemperatureAtSetPoint;
            }
            catch (Exception ex)
            {
                SALGasInjectionException gisException = new SALGasInjectionException("Cannot determine if MultiGIS temperature is at setpoint value for gas: " + gasName, ex);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Opens the multiGIS valve.
        /// </summary>
        /// <param name="gasApplication">Selected gas name.</param>
        public void Open(string gasApplication)
        {
            // Only multi ports are considered when checking for another open valve.
            foreach (IMultiGisPort p in Microscope.GetMicroscopeInterface().GasInjection.Gis.Ports.OfType<IMultiGisPort>().ToList())
            {
                if (p.State == GisValveState.Opened)
                {
                    if (!(p.Equals(this)))
                    {
                        throw new SALGasInjectionException("GIS port valve is not controllable");
                    }
                }
            }

            // The check and the assignment below use the base class's fields that State reads.
            if (!this.isTemperatureAtSetPoint || this.state == GisValveState.Unknown)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            this.state = GisValveState.Opened;
        }

        private void DoSetTemperature()
        {
            System.Threading.Thread.Sleep(2000);
            this.isTemperatureAtSetPoint = true;
            if (this.State == GisValveState.Unknown)
            {
                state = GisValveState.Closed;
            }
        }
        #endregion
    }
}
