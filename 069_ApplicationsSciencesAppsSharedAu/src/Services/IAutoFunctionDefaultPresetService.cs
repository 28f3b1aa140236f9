using System;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services
{
    /// <summary>
    /// The preset that an auto-function runs at when its screen starts it.
    /// </summary>
    public interface IAutoFunctionDefaultPresetService
    {
        /// <summary>
        /// False when there is no preset to run the auto-function of this type at.
        /// </summary>
        bool TryGetDefaultPresetName(Type autoFunctionTaskType, out string presetName);
    }
}
