/*
 * Reads and writes entries of a camera's specific input, a string-keyed dictionary of loosely
 * typed values, under fixed key strings. Reads go through GetSetting, which accepts a null
 * dictionary and missing or null entries. Writes go through SetSetting, which stores the value as
 * given. The named getters and setters only fix the key and the type.
 */
using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The settings of a camera's specific input, under the keys that the cameras read them by.
    /// </summary>
    public static class CameraSpecificInputHelpers
    {
        /// <summary>
        /// Entries are stored and found by these exact strings, so changing one leaves entries
        /// written under the old string unread.
        /// </summary>
        public const string ElectronCountingEnabledKey = "ElectronCountingEnabled";
        public const string AlignIntegratedImageEnabledKey = "AlignIntegratedImageEnabled";
        public const string SuperResolutionFactorKey = "SuperResolutionFactor";
        public const string FractionationSettingsKey = "FractionationSettings";
        public const string CetaNoiseReductionEnabledKey = "CetaNoiseReductionEnabled";

        /// <summary>
        /// The setting converted to <typeparamref name="T"/>, or its default when it is missing.
        /// </summary>
        public static T GetSetting<T>(IDictionary<string, object> cameraSpecificInput, string key)
        {
            // A null dictionary, a missing key or a null value give default(T), e.g. false or 0. A
            // value already of type T is returned as it is; otherwise Convert.ChangeType converts
            // it, so a stored long 2 read as int gives 2, and a value it cannot convert throws.
            return cameraSpecificInput != null && cameraSpecificInput.TryGetValue(key, out var value) && value != null
                ? value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T))
                : default(T);
        }

        public static void SetSetting<T>(IDictionary<string, object> cameraSpecificInput, string key, T value)
        {
            // Adds the key or overwrites its entry; the dictionary must not be null.
            cameraSpecificInput[key] = value;
        }

        public static bool IsElectronCountingEnabled(this IDictionary<string, object> cameraSpecificInput) =>
            GetSetting<bool>(cameraSpecificInput, ElectronCountingEnabledKey);

        /// <summary>
        /// Only checks the key: an entry holding null counts as present, although
        /// GetSuperResolutionFactorSetting then returns 0.
        /// </summary>
        public static bool ContainsSuperResolutionFactorSetting(this IDictionary<string, object> cameraSpecificInput) =>
            cameraSpecificInput != null && cameraSpecificInput.ContainsKey(SuperResolutionFactorKey);

        public static int GetSuperResolutionFactorSetting(this IDictionary<string, object> cameraSpecificInput) =>
            GetSetting<int>(cameraSpecificInput, SuperResolutionFactorKey);

        public static bool GetAlignIntegratedImageEnabledSetting(IDictionary<string, object> cameraSpecificInput) =>
            GetSetting<bool>(cameraSpecificInput, AlignIntegratedImageEnabledKey);

        public static void SetAlignIntegratedImageEnabledSetting(IDictionary<string, object> cameraSpecificInput, bool value) =>
            SetSetting(cameraSpecificInput, AlignIntegratedImageEnabledKey, value);

        public static bool GetCetaNoiseReductionEnabledSetting(IDictionary<string, object> cameraSpecificInput) =>
            GetSetting<bool>(cameraSpecificInput, CetaNoiseReductionEnabledKey);

        public static void SetCetaNoiseReductionEnabledSetting(IDictionary<string, object> cameraSpecificInput, bool value) =>
            SetSetting(cameraSpecificInput, CetaNoiseReductionEnabledKey, value);

        /// <summary>
        /// True when the fractionation setting holds a <typeparamref name="T"/>.
        /// </summary>
        public static bool ContainsFractionationSettings<T>(this IDictionary<string, object> cameraSpecificInput) =>
            cameraSpecificInput != null && cameraSpecificInput.TryGetValue(FractionationSettingsKey, out var value) && value is T;
    }
}
