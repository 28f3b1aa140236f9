using System.Collections.Generic;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.Simulation.TrafficLight
{
    /// <summary>
    /// A traffic light without a microscope behind it, on which the user can raise subsystem events.
    /// </summary>
    public interface IOfflineTrafficLight
    {
        IEnumerable<string> GetSubsystemNames();

        /// <summary>
        /// Puts a subsystem ("Random" for any one) in the state of a severity ("Error", "Warning" or
        /// "Not Ready") and returns the name of the subsystem that changed.
        /// </summary>
        Task<string> TriggerSubSystemErrorByUserAsync(string subsystemName, string severity);
    }
}
