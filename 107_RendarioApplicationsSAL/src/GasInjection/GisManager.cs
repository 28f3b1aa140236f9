using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// GIS manager facility
    /// </summary>
    internal class GisManager : IGis
    {
        /// <summary>
        /// Both providers are lazy, so neither is built until the first member call picks one; the
        /// one never selected is never constructed.
        /// </summary>
        private readonly System.Lazy<IGisProvider> gisProvider;
        private readonly System.Lazy<IGisProvider> mgisProvider;
        /// <summary>
        /// Initialize a new instance of GisManager class
        /// </summary>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="gisSettings">GIS settings</param>
        /// <param name="objectModelName">The (caller) object model name</param>
        public GisManager(SessionInformation sessionInfo, GisSettings gisSettings, string objectModelName)
        {
            gisProvider = new System.Lazy<IGisProvider>(() =>
            {
                return new GisProvider(sessionInfo, gisSettings, objectModelName);
            });
            mgisProvider = new System.Lazy<IGisProvider>(() =>
            {
                return new MGisProvider(sessionInfo, objectModelName);
            });
        }        

        /// <summary>
        /// The configuration is read again on every call, so each member forwards to the provider
        /// matching the current multi-chem setting. Both providers can exist if that setting
        /// changes between calls.
        /// </summary>
        private IGisProvider GisProvider()
        {
            if (OffLineSalConfigurationSingleton.GetConfiguration().SystemIsMultiChem)
            {
                return mgisProvider.Value;
            }
            else
            {
                return gisProvider.Value;
            }
        }

        #region IGis Members

        /// <summary>
        /// Every member below only forwards to the provider chosen by GisProvider(), so behaviour
        /// follows that provider.
        /// </summary>
        public IList<IGisPort> Ports
        {
            get { return GisProvider().Ports; }
        }

        public IGisPort GetPortByGasType(string gasType)
        {
            return GisProvider().GetPortByGasType(gasType);
        }

        public IGisPort GetPortByName(string portName)
        {
            return GisProvider().GetPortByName(portName);
        }

        public void RetractAllNeedles()
        {
            GisProvider().RetractAllNeedles();
        }

        public bool IsMultiGisAvailable
        {
            get { return GisProvider().IsMultiGisAvailable; }
        }

        public bool IsMultiUnitMultiGisAvailable
        {
            get { return GisProvider().IsMultiUnitMultiGisAvailable; }
        }

        public GasInjectionSettings GasInjectionSettings
        {
            get { return GisProvider().GasInjectionSettings; }
        }

        #region BeamTech properties

        /// <summary>
        /// Purge all gis gas lines.
        /// </summary>
        public IGisPurgeAll PurgeAll
        {
            get { return GisProvider().PurgeAll; }
        }

        /// <summary>
        /// Defines the waiting time in seconds before a recommendation to perform a purge operation is triggered.
        /// </summary>
        public IPurgeWaitInterval PurgeWaitInterval
        {
            get { return GisProvider().PurgeWaitInterval; }
        }

        /// <summary>
        /// Start purge of all GIS valves.
        /// </summary>
        private void PurgeAllStart()
        {
            GisProvider().PurgeAllStart();
        }

        #endregion

        #endregion
    }
}
