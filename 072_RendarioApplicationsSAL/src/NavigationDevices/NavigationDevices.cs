/*
 * Holds the three stage navigation implementations in a dictionary keyed by NavigationDevice,
 * which the Initialize override builds. It exposes them through typed properties, an indexer and
 * an availability filter.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.NavigationDevices;
using Rendario.Applications.SAL.SpecimenExchange;

namespace Rendario.Applications.SAL.NavigationDevices
{
    public class NavigationDevices : FunctionGroup, INavigationDevices
    {
        private const string compustageOMName = "Instrument.Positioning.Compustage";
        private const string bulkStageOMName = "Instrument.Positioning.BulkStage";
        private const string toolSamplesOMName = "Instrument.SpecimenExchange.Samples";
        private ToolSamples toolSamples;
        /// <summary>
        /// This is null until Initialize runs, and every property, the indexer and AvailableDevices
        /// dereference it, so before then they throw NullReferenceException.
        /// </summary>
        private Dictionary<NavigationDevice, INavigation> navigationDevices;

        public IBulkStageNavigation BulkStage => (IBulkStageNavigation) navigationDevices[NavigationDevice.BulkStage];

        public ICompustageNavigation Compustage => (ICompustageNavigation)navigationDevices[NavigationDevice.Compustage];

        public IRetractableCompustageNavigation RetractableCompustage => (IRetractableCompustageNavigation) navigationDevices[NavigationDevice.RetractableCompustage];

        /// <summary>
        /// A NavigationDevice value that Initialize did not add raises KeyNotFoundException.
        /// </summary>
        public INavigation this[NavigationDevice type] => navigationDevices[type];

        public NavigationDevices(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
        }

        protected override void Initialize()
        {
            // The tool samples are created first because the bulk stage constructor receives them.
            this.toolSamples = new ToolSamples(SessionInfo, toolSamplesOMName);
            // Compustage and RetractableCompustage are given the same object model name.
            this.navigationDevices = new Dictionary<NavigationDevice, INavigation>()
            {
                 { NavigationDevice.BulkStage, new BulkStageNavigation(SessionInfo, bulkStageOMName, toolSamples) },
                 { NavigationDevice.Compustage, new CompustageNavigation(SessionInfo, compustageOMName) },
                 { NavigationDevice.RetractableCompustage, new RetractableCompustageNavigation(SessionInfo, compustageOMName) },
            };
        }

        /// <summary>
        /// The filter runs lazily on each enumeration, so availability is read at iteration time.
        /// All three shown implementations return false from IsAvailable, so the result is empty.
        /// </summary>
        public IEnumerable<NavigationDevice> AvailableDevices()
        {
            foreach (var navigationDevice in navigationDevices)
                if (navigationDevice.Value.IsAvailable)
                    yield return navigationDevice.Key;
        }
    }
}
