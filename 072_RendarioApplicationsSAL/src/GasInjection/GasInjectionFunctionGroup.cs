/*
 * Creates the function group's GIS manager from configuration and exposes it through Gis. It
 * refuses to build when the configuration has no gas injection settings.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Configuration;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// This class provides access to gas injection hardware
    /// and information.
    /// </summary>
    public class GasInjectionFunctionGroup : FunctionGroup, IGasInjection
    {
        private const string gisObjectModelName = "Instrument.GIS";
        private IGis gisManager;

        public GasInjectionFunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo)
            :base(configuration, sessionInfo)
        {
            InitializeGasInjectionFunctionGroup(configuration, sessionInfo);
        }

        public void InitializeGasInjectionFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Checked before the manager is created, because GisManager's constructor reads
            // GisSettings and MultiGISSettings from these settings.
            if (configuration.GasInjectionSettings == null)
            {
                throw new ConfigurationErrorsException("No GasInjection settings specified in configuration");
            }
            // Created through SalLogger.Create with the fixed object model name, which becomes the
            // prefix of each single-GIS port path and of the purge object paths.
            gisManager = SalLogger.Create<GisManager, IGis>(sessionInfo, configuration, gisObjectModelName);
        }

        /// <summary>
        /// Empty: all setup happens in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }

        public IGis Gis
        {
            get
            {
                return gisManager;
            }
        }
    }
}
