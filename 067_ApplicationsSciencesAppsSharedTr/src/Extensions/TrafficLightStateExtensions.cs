using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Extensions
{
    /// <summary>
    /// Combines the states of several nodes into one, and tells which states a recovery can fix.
    /// </summary>
    public static class TrafficLightStateExtensions
    {
        /// <summary>
        /// The most severe of the states: Recovering, then NotReady, RestrictedUse, Unknown and
        /// Ready. No state at all gives Unknown.
        /// </summary>
        public static TrafficLightState CombineStates(this IEnumerable<TrafficLightState> states)
        {
            var list = states.ToList();
            return list.Count == 0 ? TrafficLightState.Unknown : list.OrderByDescending(Severity).First();
        }

        /// <summary>
        /// A node that is not ready, or ready only for restricted use, needs a recovery.
        /// </summary>
        public static bool NeedsRecovery(this TrafficLightState state)
        {
            return state == TrafficLightState.NotReady || state == TrafficLightState.RestrictedUse;
        }

        private static int Severity(TrafficLightState state)
        {
            switch (state)
            {
                case TrafficLightState.Recovering: return 4;
                case TrafficLightState.NotReady: return 3;
                case TrafficLightState.RestrictedUse: return 2;
                case TrafficLightState.Unknown: return 1;
                default: return 0;
            }
        }
    }
}
