/*
 * Builds and holds the GIS ports for a session. The constructor copies the gas injection settings
 * and opens the single-GIS and multi-GIS object model objects. If either is available, it creates
 * one needle controller, then the purge objects, then the ports, in that order because every port
 * is handed the controller. The port list is a single List instance shared with that controller,
 * so ports added later are visible to retract-all. Lookups by gas type or name search this list
 * and turn misses into logged SALGasInjectionExceptions.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class GisManager : IGis
    {
        private OMObjectGis objectModelGis;
        /// <summary>
        /// Also held by gisNeedleControl. It is filled in place and never replaced, so the manager
        /// and the controller always see the same ports.
        /// </summary>
        private List<IGisPort> gisPortCollection;
        /// <summary>
        /// Stays null when neither object model object is available.
        /// </summary>
        private GisNeedleControl gisNeedleControl;
        private OMObjectMultiGis objectModelMultiGis;
        /// <summary>
        /// This is the settings of the GIS software.
        /// </summary>
        public GasInjectionSettings GasInjectionSettings { get; }

        public bool IsMultiGisAvailable
        {
            get
            {
                // Only the multi-GIS object model is consulted here, even when single-GIS ports
                // exist.
                return this.objectModelMultiGis.IsAvailable;
            }
        }

        /// <summary>
        /// Both purge properties stay null when neither object model object is available.
        /// </summary>
        public IGisPurgeAll PurgeAll { get; }
        public IPurgeWaitInterval PurgeWaitInterval { get; }

        /// <summary>
        /// Always false here.
        /// </summary>
        public bool IsMultiUnitMultiGisAvailable => false;

        private IGisPort FindPortByGasType(string gasType)
        {
            try
            {
                // Returns the first port whose gas type matches exactly; a later port with the
                // same gas type is never returned.
                IGisPort port = (from gisPort in this.gisPortCollection
                                 where gisPort.GasType == gasType
                                 select gisPort).FirstOrDefault<IGisPort>();
                if (port == null)
                {
                    throw new SALGasInjectionException("No GIS found with gas type '" + gasType + "'");
                }
                return port;
            }
            catch (Exception ex)
            {
                // The "No GIS found" exception thrown above is caught here as well, so callers get
                // "GIS port not found" with the specific message as its inner exception.
                SALGasInjectionException sendException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        private IGisPort FindPortByName(string portName)
        {
            try
            {
                // Same first-match and wrapping rules as FindPortByGasType, matched on Name.
                IGisPort port = (from gisPort in this.gisPortCollection
                                 where gisPort.Name == portName
                                 select gisPort).FirstOrDefault<IGisPort>();
                if (port == null)
                {
                    throw new SALGasInjectionException("No GIS found with port name '" + portName + "'");
                }
                return port;
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        public GisManager(SessionInformation sessionInfo, ISALConfiguration configuration, string objectModelName)
        {
            GisSettings gisSettings = configuration.GasInjectionSettings.GisSettings;
            MultiGisSettings multiGisSettings = configuration.GasInjectionSettings.MultiGISSettings;
            this.GasInjectionSettings = new GasInjectionSettings()
            {
                GisSettings = gisSettings,
                MultiGISSettings = multiGisSettings
            };
            this.objectModelGis = new OMObjectGis(sessionInfo, objectModelName);
            this.objectModelMultiGis = new OMObjectMultiGis(sessionInfo);
            this.gisPortCollection = new List<IGisPort>();
            // This early return leaves Ports empty and leaves the controller and purge objects
            // null.
            if (!this.objectModelGis.IsAvailable && !this.objectModelMultiGis.IsAvailable)
            {
                return;
            }
            GisNeedleSettings needleSettings = new GisNeedleSettings();
            // The needle delays come only from the single-GIS settings. They also govern multi-GIS
            // ports, which share the same controller.
            needleSettings.NeedleInsertDelayTime = gisSettings.NeedleInsertDelayTime;
            needleSettings.NeedleRetractDelayTime = gisSettings.NeedleRetractDelayTime;
            this.gisNeedleControl = new GisNeedleControl(this.gisPortCollection, needleSettings);
            // Purge object paths are built from the object model name, for example
            // "Instrument.GIS" gives "Instrument.GIS.AllGisPurge".
            this.PurgeAll = SalLogger.Create<GisPurgeAll, IGisPurgeAll>(sessionInfo, objectModelName + ".AllGisPurge");
            this.PurgeWaitInterval = SalLogger.Create<PurgeWaitInterval, IPurgeWaitInterval>(sessionInfo, objectModelName + ".GisPurgeInterval");;
            // Must come last, because each port is created with gisNeedleControl, which is
            // assigned above.
            BuildGisCollection(sessionInfo, configuration, objectModelName);
        }

        public IList<IGisPort> Ports
        {
            get
            {
                // Returns the live list, not a copy, so changes made through it are also seen by
                // the needle controller.
                return this.gisPortCollection;
            }
        }

        public IGisPort GetPortByGasType(string gasType)
        {
            return this.FindPortByGasType(gasType);
        }

        public IGisPort GetPortByName(string portName)
        {
            return this.FindPortByName(portName);
        }

        public void RetractAllNeedles()
        {
            try
            {
                // Delegates to the shared controller. Any failure it reports, including its list
                // of ports that could not be retracted, is wrapped, logged and rethrown.
                this.gisNeedleControl.RetractAllGisNeedles();
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("Cannot retract all GIS needles", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        private void BuildGisCollection(SessionInformation sessionInfo, ISALConfiguration configuration, string gisObjectModelName)
        {
            GisSettings gisSettings = configuration.GasInjectionSettings.GisSettings;
            MultiGisSettings multiGisSettings = configuration.GasInjectionSettings.MultiGISSettings;
            // Single-GIS ports are added first and multi-GIS ports after them, so Ports keeps that
            // order.
            if (this.objectModelGis.IsAvailable)
            {
                foreach (var gisPortObject in this.objectModelGis.GetGisPortObjects())
                {
                    // For example, object model name "Instrument.GIS" and a port named "P1" give
                    // "Instrument.GIS.P1".
                    string omName = $"{gisObjectModelName}.{gisPortObject.Name}";
                    IGisPort gisPort = SalLogger.Create<GisPort, IGisPort>(this.gisNeedleControl, sessionInfo, gisSettings, omName);
                    this.gisPortCollection.Add(gisPort);
                }
            }

            if (this.objectModelMultiGis.IsAvailable)
            {
                foreach (var application in this.objectModelMultiGis.GetMultiGisPortGasApplications())
                {
                    // Multi-GIS ports are created from a port number looked up for each gas
                    // application, not from an object model path.
                    string portNumber = this.objectModelMultiGis.GetPortNumberForApplication(application);
                    IGisPort gisPort = SalLogger.Create<MultiGisPort, IGisPort>(this.gisNeedleControl, sessionInfo, multiGisSettings, portNumber, application);
                    this.gisPortCollection.Add(gisPort);
                }
            }
        }
    }
}
