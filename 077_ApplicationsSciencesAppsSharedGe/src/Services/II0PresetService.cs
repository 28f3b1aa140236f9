using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// The presets that may hold an I0 measurement.
    /// </summary>
    public interface II0PresetService
    {
        IDictionary<string, string> GetI0Presets();

        void DeleteAllI0Measurements();
    }
}
