/*
 * Builds a fixed set of three navigation devices once, in the constructor, and exposes them by
 * typed property, by indexer and as a list of available kinds. The bulk stage receives the one
 * ToolSamples instance created here, and both compustage variants are created with the same
 * object-model name.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;

namespace Rendario.Applications.SAL.NavigationDevices
{
    public class NavigationDevices : FunctionGroup, INavigationDevices
    {
        private const string compustageOMName = "Instrument.Positioning.Compustage";
        private const string bulkStageOMName = "Instrument.Positioning.BulkStage";
        private const string toolSamplesOMName = "Instrument.SpecimenExchange.Samples";
        private readonly ToolSamples toolSamples;
        private Dictionary<NavigationDevice, INavigation> navigationDevices;

        public NavigationDevices(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.toolSamples = new ToolSamples(this.SessionInfo, toolSamplesOMName);
            this.navigationDevices = new Dictionary<NavigationDevice, INavigation>()
            {
                    {NavigationDevice.Stage, new BulkStageNavigation(this.SessionInfo, bulkStageOMName, this.toolSamples)},
                    {NavigationDevice.Compustage, new CompustageNavigation(this.SessionInfo, compustageOMName)},
                    {NavigationDevice.RetractableCompustage, new RetractableCompustageNavigation(this.SessionInfo, compustageOMName)}
            };
        }

        #region properties

        /// <summary>
        /// Each typed property looks up its fixed key and casts the stored INavigation to the
        /// specific interface.
        /// </summary>
        public IBulkStageNavigation BulkStage => (IBulkStageNavigation) navigationDevices[NavigationDevice.Stage];

        public ICompustageNavigation Compustage => (ICompustageNavigation) navigationDevices[NavigationDevice.Compustage];

        public IRetractableCompustageNavigation RetractableCompustage => (IRetractableCompustageNavigation) navigationDevices[NavigationDevice.RetractableCompustage];

        /// <summary>
        /// Any NavigationDevice value other than the three stored keys throws KeyNotFoundException.
        /// </summary>
        public INavigation this[NavigationDevice type] => navigationDevices[type];

        #endregion

        #region methods

        /// <summary>
        /// Lazy iterator: IsAvailable is read again each time the result is enumerated, and only
        /// keys whose device reports available are yielded.
        /// </summary>
        public IEnumerable<NavigationDevice> AvailableDevices()
        {
            foreach (var device in navigationDevices)
            {
                if (device.Value.IsAvailable)
                {
                    yield return device.Key;
                }
            }
        }

        #endregion
    }
}
