/*
 * Function group that owns one navigation wrapper per device type, created in Initialize and
 * stored in a dictionary keyed by NavigationDevice. The typed properties and the indexer read that
 * dictionary, so Initialize must have run first, because until then it is null. The bulk stage
 * wrapper gets a ToolSamples instance built just before it, and the two compustage wrappers share
 * one object-model name.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;

namespace Rendario.Applications.SAL.NavigationDevices
{
    public class NavigationDevices : FunctionGroup, INavigationDevices
    {
        /// <summary>
        /// Used for both the Compustage and RetractableCompustage wrappers.
        /// </summary>
        private const string compustageOMName = "Instrument.Positioning.Compustage";
        private const string bulkStageOMName = "Instrument.Positioning.BulkStage";
        private const string toolSamplesOMName = "Instrument.SpecimenExchange.Samples";
        private ToolSamples toolSamples;
        private Dictionary<NavigationDevice, INavigation> navigationDevices;

        public NavigationDevices(ISALConfiguration configuration, ISessionInformation sessionInfo) 
                                                : base(configuration, sessionInfo)
        {
        }

        /// <summary>
        /// The casts assume each entry was created with the matching wrapper type in Initialize.
        /// </summary>
        public IBulkStageNavigation BulkStage => (IBulkStageNavigation)navigationDevices[NavigationDevice.BulkStage];

        public ICompustageNavigation Compustage => (ICompustageNavigation)navigationDevices[NavigationDevice.Compustage];

        public IRetractableCompustageNavigation RetractableCompustage => (IRetractableCompustageNavigation)navigationDevices[NavigationDevice.RetractableCompustage];

        /// <summary>
        /// Throws KeyNotFoundException for any type other than the three registered.
        /// </summary>
        public INavigation this[NavigationDevice type] { get => navigationDevices[type]; }

        protected override void Initialize()
        {
            toolSamples = new ToolSamples(SessionInfo, toolSamplesOMName);
            navigationDevices = new Dictionary<NavigationDevice, INavigation>
            {
                { NavigationDevice.BulkStage, new BulkStageNavigation(SessionInfo, bulkStageOMName, toolSamples) },
                { NavigationDevice.Compustage, new CompustageNavigation  (SessionInfo, compustageOMName) },
                { NavigationDevice.RetractableCompustage, new RetractableCompustageNavigation(SessionInfo, compustageOMName) }
            };
        }

        /// <summary>
        /// Lazy: IsAvailable is read while the caller enumerates, not when the method is called,
        /// and keys come back in dictionary order.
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
    }
}
