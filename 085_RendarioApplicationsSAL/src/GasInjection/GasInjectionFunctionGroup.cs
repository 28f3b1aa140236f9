/*
 * Builds the gas-injection function group. Construction checks that the configuration carries
 * gas-injection settings, then creates the GIS manager through SalLogger.Create and exposes it as
 * Gis. The Initialize override is empty, so all setup runs from the constructor.
 */
using System.Configuration;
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

        #region IGasInjection Members

        /// <summary>
        /// The method is public, so it can be called again after construction; each call repeats
        /// the settings check and replaces the current manager.
        /// </summary>
        public void InitializeGasInjectionFunctionGroup(ISALConfiguration configuration,
                                                               ISessionInformation sessionInfo)
        {
            // Throwing here from the constructor path means no function group is produced without
            // settings. The check also matters because GisManager dereferences
            // GasInjectionSettings without its own null check.
            if (configuration.GasInjectionSettings == null)
            {
                throw new ConfigurationErrorsException("No GasInjection settings specified in configuration");
            }

            // The constant "Instrument.GIS" becomes the root name that GisManager extends for its
            // purge, purge-interval and port object-model names.
            gisManager = SalLogger.Create<GisManager, IGis>(sessionInfo, configuration, gisObjectModelName);
        }

        protected override void Initialize()
        {
        }

        public IGis Gis => gisManager;

        #endregion
    }
}
