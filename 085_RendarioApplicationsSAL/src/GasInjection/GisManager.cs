/*
 * Discovers the instrument's gas-injection ports and serves them to callers. The constructor
 * copies the GIS and MultiGIS settings and opens both object-model nodes. If either node is
 * available, it creates one shared GisNeedleControl and the purge objects, then fills the port
 * list: first one GisPort per single-GIS port object, then one MultiGisPort per MultiGIS gas
 * application. The needle control holds the same list instance, so it sees every port added
 * afterwards. Port lookups and RetractAllNeedles wrap failures in SALGasInjectionException and log
 * them.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisManager : IGis
    {
        private OMObjectGis objectModelGis;
        private List<IGisPort> gisPortCollection;
        private GisNeedleControl gisNeedleControl;
        private OMObjectMultiGis objectModelMultiGis;

        #region IGis Members

        /// <summary>
        /// Availability is read from the object model on every access, not cached at construction.
        /// </summary>
        public bool IsMultiGisAvailable => objectModelMultiGis.IsAvailable;

        /// <summary>
        /// Hard-coded to false, so multi-unit MultiGIS is never reported as available.
        /// </summary>
        public bool IsMultiUnitMultiGisAvailable => false;

        /// <summary>
        /// Returns the first port in list order whose GasType matches exactly. Single-GIS ports
        /// were added before MultiGIS ports, so they win when gas types repeat. A miss throws
        /// inside the try, and the catch wraps it again: callers get "GIS port not found" with the
        /// specific message as the inner exception.
        /// </summary>
        private IGisPort FindPortByGasType(string gasType)
        {
            try
            {
                var port = gisPortCollection.Where(gisPort => gisPort.GasType == gasType).FirstOrDefault();
                if (port == null)
                {
                    throw new SALGasInjectionException($"No GIS found with gas type '{gasType}'");
                }
                return port;
            }
            catch (Exception exception)
            {
                var gisException = new SALGasInjectionException("GIS port not found", exception);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Same lookup by Name, with the same ordering and double-wrapping on a miss.
        /// </summary>
        private IGisPort FindPortByName(string portName)
        {
            try
            {
                var port = gisPortCollection.Where(gisPort => gisPort.Name == portName).FirstOrDefault();
                if (port == null)
                {
                    throw new SALGasInjectionException($"No GIS found with port name '{portName}'");
                }
                return port;
            }
            catch (Exception exception)
            {
                var gisException = new SALGasInjectionException("GIS port not found", exception);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Requires configuration.GasInjectionSettings to be non-null, because it is dereferenced
        /// here without a check.
        /// </summary>
        public GisManager(SessionInformation sessionInfo, ISALConfiguration configuration, string objectModelName)
        {
            var gisSettings = configuration.GasInjectionSettings.GisSettings;
            var multigisSettings = configuration.GasInjectionSettings.MultiGISSettings;
            GasInjectionSettings = new GasInjectionSettings() {GisSettings = gisSettings, MultiGISSettings = multigisSettings};

            objectModelGis = new OMObjectGis(sessionInfo, objectModelName);
            objectModelMultiGis = new OMObjectMultiGis(sessionInfo);

            gisPortCollection = new List<IGisPort>();

            // With neither node available, Ports stays empty and gisNeedleControl, PurgeAll and
            // PurgeWaitInterval stay null. Every lookup then fails, and RetractAllNeedles fails
            // with its wrapped exception.
            if (!objectModelGis.IsAvailable && !objectModelMultiGis.IsAvailable)
            {
                return;
            }

            // Needle delays come only from the single-GIS settings, yet the control built from
            // them also serves MultiGIS ports.
            var needleSettings = new GisNeedleSettings();
            needleSettings.NeedleInsertDelayTime = gisSettings.NeedleInsertDelayTime;
            needleSettings.NeedleRetractDelayTime = gisSettings.NeedleRetractDelayTime;
            // The needle control must exist before BuildGisCollection, because every port is
            // created with it. It receives the still-empty list, which is filled afterwards.
            gisNeedleControl = new GisNeedleControl(gisPortCollection, needleSettings);

            // Names are derived by suffix; with the root "Instrument.GIS" this yields
            // "Instrument.GIS.AllGisPurge" and "Instrument.GIS.GisPurgeInterval".
            PurgeAll = SalLogger.Create<GisPurgeAll, IGisPurgeAll>(sessionInfo, objectModelName + ".AllGisPurge");
            PurgeWaitInterval =
                SalLogger.Create<PurgeWaitInterval, IPurgeWaitInterval>(sessionInfo,
                                                                        objectModelName + ".GisPurgeInterval");

            BuildGisCollection(sessionInfo, configuration, objectModelName);
        }

        /// <summary>
        /// Returns the live list, not a copy, so any change made through it also changes what
        /// RetractAllGisNeedles iterates.
        /// </summary>
        public IList<IGisPort> Ports => gisPortCollection;

        public IGisPort GetPortByGasType(string gasType)
        {
            return FindPortByGasType(gasType);
        }

        public IGisPort GetPortByName(string portName)
        {
            return FindPortByName(portName);
        }

        public void RetractAllNeedles()
        {
            try
            {
                gisNeedleControl.RetractAllGisNeedles();
            }
            catch (Exception exception)
            {
                var gisException = new SALGasInjectionException("Cannot retract all GIS needles", exception);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        /// <summary>
        /// Set only in the constructor, to a new settings object that references the configured GIS
        /// and MultiGIS settings.
        /// </summary>
        public GasInjectionSettings GasInjectionSettings { get; }

        /// <summary>
        /// A single-GIS port gets the name root plus its port object's name; for example, a port
        /// object named "P1" under "Instrument.GIS" becomes "Instrument.GIS.P1". A MultiGIS port is
        /// identified by its port number and gas application instead.
        /// </summary>
        private void BuildGisCollection(SessionInformation sessionInfo, ISALConfiguration configuration, string gisObjectModelName)
        {
            var gisSettings = configuration.GasInjectionSettings.GisSettings;
            var multigisSettings = configuration.GasInjectionSettings.MultiGISSettings;

            if (objectModelGis.IsAvailable)
            {
                foreach (var gisPortObject in objectModelGis.GetGisPortObjects())
                {
                    var objectModelName = $"{gisObjectModelName}.{gisPortObject.Name}";
                    var gisPort = SalLogger.Create<GisPort, IGisPort>(gisNeedleControl, sessionInfo, gisSettings, objectModelName);
                    gisPortCollection.Add(gisPort);
                }
            }

            if (objectModelMultiGis.IsAvailable)
            {
                foreach (var application in objectModelMultiGis.GetMultiGisPortGasApplications())
                {
                    var portNumber = objectModelMultiGis.GetPortNumberForApplication(application);
                    var gisPort = SalLogger.Create<MultiGisPort, IGisPort>(gisNeedleControl, sessionInfo, multigisSettings, portNumber, application);
                    gisPortCollection.Add(gisPort);
                }
            }
        }


        #endregion

        #region IGasInjection Members

        public IGisPurgeAll PurgeAll { get; }
        public IPurgeWaitInterval PurgeWaitInterval { get; }

        #endregion


    }

    /// <summary>
    /// Adapts a MultiGIS gas's raw duty-cycle double to Percent. The getter wraps the raw value,
    /// the setter writes back the cast double, and IsAvailable is always true.
    /// </summary>
    internal class DutyCycle : IDutyCycle
    {
        private readonly XT.Instrument.gen.IMultiGisGas multigisGas;

        public DutyCycle(XT.Instrument.gen.IMultiGisGas multigisGas)
        {
            this.multigisGas = multigisGas;
        }

        #region IDutyCycle Members

        public Common.Quantities.Percent Value
        {
            get => new Common.Quantities.Percent(multigisGas.DutyCycle);
            set { multigisGas.DutyCycle = (double)value; }
        }

        #endregion

        #region IIsAvailable Members

        public bool IsAvailable => true;

        #endregion
    }
}
