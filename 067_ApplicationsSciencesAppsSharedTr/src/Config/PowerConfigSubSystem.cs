/*
 * Defines one power-management config node and exposes it through Items as the subsystem's only
 * entry.
 */
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Config
{
    public class PowerConfigSubSystem : TrafficLightConfigSubSystem
    {
        /// <summary>
        /// Created once per instance, so every enumeration of Items yields this same node object.
        /// </summary>
        public TrafficLightConfigNode PowerManagement { get; } =
            new TrafficLightConfigNode("ASCTrafficLight", ASCTrafficLightConfigConstants.PowerManagement);

        protected override IEnumerable<TrafficLightConfigNode> Items
        {
            get
            {
                yield return PowerManagement;
            }
        }
    }
}
