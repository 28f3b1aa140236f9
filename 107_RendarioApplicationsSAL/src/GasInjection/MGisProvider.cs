/*
 * Provides multi-GIS port management with the same lookup, retract and purge-all logic as
 * GisProvider, but takes its settings from the offline configuration singleton. The constructor
 * reads needle delays from the GIS settings, builds the shared needle control and purge proxies,
 * and then creates single and multi GIS ports from two configured name lists. Every public
 * operation wraps a failure in SALGasInjectionException, logs it and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;

namespace Rendario.Applications.SAL.GasInjection
{
    class MGisProvider : IGisProvider
    {
        private IList<IGisPort> gisPortCollection;
        private GisNeedleControl gisNeedleControl;
        private SessionInformation sessionInfo;

        public IList<IGisPort> Ports { get { return gisPortCollection; } }
        public bool IsMultiGisAvailable { get { return true; } }
        public bool IsMultiUnitMultiGisAvailable { get { return true; } }

        /// <summary>
        /// Re-read from the singleton on every access, so it always reflects the current
        /// configuration object.
        /// </summary>
        public GasInjectionSettings GasInjectionSettings
        {
            get
            {
                return OffLineSalConfigurationSingleton.GetConfiguration().GasInjectionSettings;
            }
        }
        public IGisPurgeAll PurgeAll { get { return purgeAll.Proxy; } }
        public IPurgeWaitInterval PurgeWaitInterval { get { return purgeWaitInterval.Proxy; } }

        private SalProxyHelper<GisPurgeAll, IGisPurgeAll> purgeAll;
        private SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval> purgeWaitInterval;
        private object purgeLockObject = new object();

        /// <summary>
        /// GasInjectionSettings must be non-null here; only GisSettings may be null, in which case
        /// both needle delays fall back to 0.0.
        /// </summary>
        public MGisProvider(SessionInformation sessionInfo, string objectModelName)
        {
            this.sessionInfo = sessionInfo;
            this.gisPortCollection = new List<IGisPort>();
            var gisSettings = OffLineSalConfigurationSingleton.GetConfiguration().GasInjectionSettings.GisSettings;
            var gisNeedleSettings = new GisNeedleSettings()
            {
                NeedleInsertDelayTime = gisSettings?.NeedleInsertDelayTime ?? 0.0,
                NeedleRetractDelayTime = gisSettings?.NeedleRetractDelayTime ?? 0.0,
            };

            // The control gets the initial list, which BuildGisCollection clears and then
            // refills in place, so the control sees every port.
            gisNeedleControl = new GisNeedleControl(this.gisPortCollection, gisNeedleSettings);

            purgeAll = new SalProxyHelper<GisPurgeAll, IGisPurgeAll>(new GisPurgeAll(PurgeAllStart));
            purgeWaitInterval = new SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval>(
                new PurgeWaitInterval(sessionInfo, objectModelName + ".GisPurgeInterval", 1, new Limits<int>(0, 5000), purgeLockObject));

            purgeAll.ClassInstance.SetIsStartable(true);
            // Runs after the needle control and purge proxies exist, because every created port
            // receives gisNeedleControl.
            BuildGisCollection();
        }

        /// <summary>
        /// Returns the first port whose gas type matches case-insensitively. A miss throws inside
        /// the try, so callers receive the wrapped "GIS port not found" exception.
        /// </summary>
        public IGisPort GetPortByGasType(string gasType)
        {
            try
            {
                var gisPort = gisPortCollection.FirstOrDefault(x => string.Compare(x.GasType, gasType, StringComparison.OrdinalIgnoreCase) == 0);

                if (gisPort == null)
                {
                    throw new SALGasInjectionException("No GIS found with gas type '" + gasType + "'");
                }

                return gisPort;
            }
            catch (Exception ex)
            {
                SALGasInjectionException invalidFunctionCallException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(invalidFunctionCallException);
                throw invalidFunctionCallException;
            }
        }

        public IGisPort GetPortByName(string portName)
        {
            try
            {
                var gisPort = gisPortCollection.FirstOrDefault(x => string.Compare(x.Name, portName, StringComparison.OrdinalIgnoreCase) == 0);

                if (gisPort == null)
                {
                    throw new SALGasInjectionException("No GIS found with port name '" + portName + "'");
                }

                return gisPort;
            }
            catch (Exception ex)
            {
                SALGasInjectionException invalidFunctionCallException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(invalidFunctionCallException);
                throw invalidFunctionCallException;
            }
        }

        /// <summary>
        /// The loop stops at the first failing retraction, so later ports keep their needles where
        /// they are.
        /// </summary>
        public void RetractAllNeedles()
        {
            try
            {
                foreach (var gisPort in gisPortCollection)
                {
                    gisPort.Needle.Retract();
                }
            }
            catch (Exception ex)
            {
                SALGasInjectionException invalidFunctionCallException = new SALGasInjectionException("Cannot retract all GIS needles", ex);
                SalLogger.LogException(invalidFunctionCallException);
                throw invalidFunctionCallException;
            }
        }

        /// <summary>
        /// Holds purge-all non-startable while running and restores it in finally. It waits the
        /// interval in seconds, scaled to milliseconds, before each eligible purge. For example, an
        /// interval of 1 and two eligible ports give 2 s of sleeping.
        /// </summary>
        public void PurgeAllStart()
        {
            this.purgeAll.ClassInstance.SetIsStartable(false);
            try
            {
                foreach (IGisPort port in this.Ports)
                {
                    if (port.Purge.IsAvailable && port.Purge.IsStartable)
                    {
                        int purgeInterval;
                        // The interval is read per port under the lock shared with
                        // PurgeWaitInterval, so a change during the run affects the remaining
                        // ports.
                        lock (this.purgeLockObject)
                        {
                            purgeInterval = this.purgeWaitInterval.ClassInstance.ActualValue * 1000;
                        }
                        System.Threading.Thread.Sleep(purgeInterval);
                        port.Purge.Start();
                    }
                }
            }
            finally
            {
                this.purgeAll.ClassInstance.SetIsStartable(true);
            }
        }

        /// <summary>
        /// Unlike GisProvider, no existing port is reused: every call creates new ports. For
        /// example, GisNames [a,b] and MGisNames [c] give SingleGisPort 1, SingleGisPort 2 and then
        /// MultiGisPort 1, since each counter starts at 1.
        /// </summary>
        private void BuildGisCollection()
        {
            // The shared list is cleared before the new ports are created, so the needle control
            // sees an empty list until the copy below finishes.
            gisPortCollection.Clear();

            var newGisPortCollection = new List<IGisPort>();

            int counter = 0;
            foreach (var gisName in OffLineSalConfigurationSingleton.GetConfiguration().GisNames)
            {
                counter++;
                // GasInjectionSettings re-reads the singleton on each iteration, so every port
                // gets the GisSettings current at its creation.
                newGisPortCollection.Add(SalLogger.Create<SingleGisPort, IGisPort>(gisNeedleControl, sessionInfo,
                    GasInjectionSettings.GisSettings, gisName, counter));
            }

            counter = 0;
            foreach (var multiGisName in OffLineSalConfigurationSingleton.GetConfiguration().MGisNames)
            {
                counter++;
                newGisPortCollection.Add(SalLogger.Create<MultiGisPort, IGisPort>(gisNeedleControl, sessionInfo,
                    GasInjectionSettings.GisSettings, multiGisName, counter));
            }

            // The ports are copied into the existing list rather than assigned, so the reference
            // held by gisNeedleControl stays valid.
            foreach (var gisPort in newGisPortCollection)
            {
                gisPortCollection.Add(gisPort);
            }
        }
    }
}
