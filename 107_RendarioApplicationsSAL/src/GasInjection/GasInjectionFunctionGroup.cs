/*
 * Builds the gas injection function group. The constructor passes configuration and session to the
 * FunctionGroup base, then requires GasInjectionSettings to be present and creates a GisManager
 * through SalLogger.Create under the "Instrument.GIS" object-model name, which the Gis property
 * exposes.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    public class GasInjectionFunctionGroup : FunctionGroup, IGasInjection
    {
        private const string gisObjectModelName = "Instrument.GIS";
        private IGis gisManager;

        public GasInjectionFunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            InitializeGasInjectionFunctionGroup(configuration, sessionInfo);
        }

        /// <summary>
        /// When GasInjectionSettings is null this throws ConfigurationErrorsException before
        /// gisManager is assigned. Because the method is public, calling it again replaces
        /// gisManager with a new instance.
        /// </summary>
        public void InitializeGasInjectionFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            if (configuration.GasInjectionSettings == null)
            {
                throw new System.Configuration.ConfigurationErrorsException("No GasInjection settings specified in configuration");
            }

            GisSettings gisSettings = configuration.GasInjectionSettings.GisSettings;
            this.gisManager = SalLogger.Create<GisManager, IGis>(sessionInfo, gisSettings, gisObjectModelName); ;
        }

        public IGis Gis
        {
            get
            {
                return this.gisManager;
            }
        }
    }
}
