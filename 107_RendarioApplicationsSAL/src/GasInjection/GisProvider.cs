/*
 * Keeps a list of gas injection ports and serves lookups, needle retraction and a sequential purge
 * over it. The constructor builds a needle control around the port list, sets up the purge-all and
 * purge-interval proxies, and then fills the list from the configured GIS names plus two fixed
 * multi-GIS names. The needle control and the provider share that list, so it is only ever
 * refilled in place. Every public operation wraps a failure in SALGasInjectionException, logs it
 * and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;

namespace Rendario.Applications.SAL.GasInjection
{
    class GisProvider : IGisProvider
    {
        /// <summary>
        /// The needle control is given this same list instance, so it must be changed in place and
        /// never reassigned.
        /// </summary>
        private IList<IGisPort> gisPortCollection;
        private GisNeedleControl gisNeedleControl;
        private SessionInformation sessionInfo;

        public IList<IGisPort> Ports { get { return gisPortCollection; } }	
        /// <summary>
        /// Scans in list order and returns the first port whose GasType equals gasType under
        /// ordinal case-insensitive comparison; for example, "abc" matches a port typed "ABC". A
        /// null gasType matches only a port whose GasType is null.
        /// </summary>
        public IGisPort GetPortByGasType(string gasType)
        {
            try
            {
                IGisPort port = null;

                foreach (IGisPort gisPort in gisPortCollection)
                {
                    if (String.Compare(gisPort.GasType, gasType, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        port = gisPort;
                        break;
                    }
                }

                if (port == null)
                {
                    throw new SALGasInjectionException(string.Format("No GIS found with gas type '{0}'", gasType));
                }

                return port;
            }
            catch (Exception ex)
            {
                // The not-found exception thrown inside the try also lands here, so callers always
                // get "GIS port not found", with the inner exception carrying the specific gas
                // type or port name.
                SALGasInjectionException invalidFunctionCallException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(invalidFunctionCallException);
                throw invalidFunctionCallException;
            }
        }

        /// <summary>
        /// Same scan as GetPortByGasType, but it matches Name, also case-insensitively.
        /// </summary>
        public IGisPort GetPortByName(string portName)
        {
            try
            {
                IGisPort port = null;

                foreach (IGisPort gisPort in gisPortCollection)
                {
                    if (String.Compare(gisPort.Name, portName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        port = gisPort;
                        break;
                    }
                }

                if (port == null)
                {
                    throw new SALGasInjectionException(
                        string.Format("No GIS found with port name '{0}'", portName));
                }

                return port;
            }
            catch (Exception ex)
            {
                SALGasInjectionException invalidFunctionCallException = new SALGasInjectionException("GIS port not found", ex);
                SalLogger.LogException(invalidFunctionCallException);
                throw invalidFunctionCallException;
            }
        }

        /// <summary>
        /// Retracts needles in list order. The first failure ends the loop, so needles of later
        /// ports stay where they are.
        /// </summary>
        public void RetractAllNeedles()
        {
            try
            {
                foreach (IGisPort gisPort in gisPortCollection)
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
        /// Both multi-GIS flags are fixed at false for this provider, even though
        /// BuildGisCollection adds MultiGisPort entries.
        /// </summary>
        public bool IsMultiGisAvailable { get { return false; } }

        public bool IsMultiUnitMultiGisAvailable { get { return false; } }

        public GasInjectionSettings GasInjectionSettings { get; }

        private SalProxyHelper<GisPurgeAll, IGisPurgeAll> purgeAll;
        private SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval> purgeWaitInterval;
        /// <summary>
        /// The same object is handed to PurgeWaitInterval and locked in PurgeAllStart while
        /// ActualValue is read.
        /// </summary>
        private object purgeLockObject = new object();
        private GisSettings gisSettings;

        /// <summary>
        /// Order matters: the needle control must exist before BuildGisCollection, because every
        /// created port receives it. The purge proxies are also ready before any port exists.
        /// </summary>
        public GisProvider(SessionInformation sessionInfo, GisSettings gisSettings, string objectModelName)
        {
            this.sessionInfo = sessionInfo;
            this.gisSettings = gisSettings;
            this.gisPortCollection = new List<IGisPort>();
            // Both needle delays are fixed at 0 here, whereas MGisProvider reads them from
            // configuration.
            var gisNeedleSettings = new GisNeedleSettings()
            {
                NeedleInsertDelayTime = 0,
                NeedleRetractDelayTime = 0,
            };

            // The needle control gets the list created just above. BuildGisCollection later
            // refills that same list, so the control sees the built ports.
            gisNeedleControl = new GisNeedleControl(this.gisPortCollection, gisNeedleSettings);

            purgeAll = new SalProxyHelper<GisPurgeAll, IGisPurgeAll>(new GisPurgeAll(PurgeAllStart));
            // The interval item is registered under objectModelName + ".GisPurgeInterval" with
            // limits 0 to 5000; PurgeAllStart reads its ActualValue.
            purgeWaitInterval = new SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval>(
                new PurgeWaitInterval(sessionInfo, objectModelName + ".GisPurgeInterval", 1, new Limits<int>(0, 5000), purgeLockObject));

            purgeAll.ClassInstance.SetIsStartable(true);

            BuildGisCollection(sessionInfo, gisSettings);
        }

        /// <summary>
        /// Singles come first, then the two multi ports. A port already in the list under the same
        /// name is reused, and the counter only advances when a port is created. For example, with
        /// GisNames ["G1","G2"] on an empty list, SingleGisPort 1 and 2 are created, then
        /// MultiGisPort 1 and 2 for "A-gas" and "B-gas".
        /// </summary>
        private void BuildGisCollection(SessionInformation pSessionInfo, GisSettings pGisSettings)
        {
            List<IGisPort> newPortCollection = new List<IGisPort>();
            int counter = 0;
            foreach (string gis in OffLineSalConfigurationSingleton.GetConfiguration().GisNames)
            {
                // Reuse matching uses ==, so it is case-sensitive, unlike GetPortByName. It looks
                // only at the old list, so a name listed twice yields two ports.
                IGisPort port = this.gisPortCollection.FirstOrDefault(s => s.Name == gis);
                if (port == null)
                {
                    counter++;
                    port = SalLogger.Create<SingleGisPort, IGisPort>(this.gisNeedleControl, pSessionInfo, pGisSettings, gis, counter);
                }

                newPortCollection.Add(port);
            }

            counter = 0;
            // The two multi-GIS names are fixed here rather than read from configuration, and
            // their counter restarts at 1.
            foreach (string multiGis in new List<string>() { "A-gas", "B-gas"})
            {
                IGisPort port = this.gisPortCollection.FirstOrDefault(s => s.Name == multiGis);
                if (port == null)
                {
                    counter++;
                    port = SalLogger.Create<MultiGisPort, IGisPort>(this.gisNeedleControl, pSessionInfo, pGisSettings, multiGis, counter);
                }

                newPortCollection.Add(port);
            }

            // Empties the old list first, which is the one the needle control holds, and then
            // fills it with the new ports.
            this.gisPortCollection.Clear();
            foreach (IGisPort newPort in newPortCollection) this.gisPortCollection.Add(newPort);
        }

        public IGisPurgeAll PurgeAll { get { return this.purgeAll.Proxy; } }
        public IPurgeWaitInterval PurgeWaitInterval { get { return this.purgeWaitInterval.Proxy; } }

        /// <summary>
        /// Runs on the caller's thread and marks purge-all as not startable until it finishes; the
        /// finally block restores it even if a purge throws. Each port whose purge is both
        /// available and startable waits the interval and then starts. With interval 2 and three
        /// eligible ports, the method sleeps 6 s in total, including a wait before the first purge.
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
                        // The interval is re-read under the lock for every port, so a change made
                        // mid-run applies to the remaining ports.
                        lock (this.purgeLockObject)
                        {
                            // Thread.Sleep takes milliseconds, so the value is scaled by 1000; 3
                            // becomes 3000 ms, and 0 gives no wait.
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

    }
}
