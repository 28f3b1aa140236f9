using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Reads the settings that a camera's specific input holds.
    /// </summary>
    public static class CameraSpecificInputExtensions
    {
        /// <summary>
        /// The key under which the fractionation settings stand.
        /// </summary>
        public const string FractionationSettingsKey = "FractionationSettings";

        /// <summary>
        /// The fractionation settings, or null when the input holds none of that type.
        /// </summary>
        public static T GetFractionationSettings<T>(this IDictionary<string, object> cameraSpecificInput) where T : class, IFractionationType
        {
            return cameraSpecificInput != null && cameraSpecificInput.TryGetValue(FractionationSettingsKey, out var settings) ? settings as T : null;
        }
    }
}
