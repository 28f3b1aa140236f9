using System;

namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Tells which microscope setting was set, and to what value.
    /// </summary>
    public class SettingChangedEventArgs : EventArgs
    {
        public SettingChangedEventArgs(string settingKey, object value)
        {
            SettingKey = settingKey;
            Value = value;
        }

        public string SettingKey { get; }

        public object Value { get; }

        /// <summary>
        /// Tells whether this change set the given setting to the given value.
        /// </summary>
        public bool IsSameAs(string settingKey, object value)
        {
            return SettingKey == settingKey && Equals(Value, value);
        }
    }
}
