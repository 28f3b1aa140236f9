namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Reads the application's settings: the appSettings entries and the key/value entries of named
    /// configuration sections ("Group/Section"). A missing or unreadable value reads as null.
    /// </summary>
    public interface IConfigHelper
    {
        string GetStringFromAppSettings(string key);

        bool? GetBoolFromAppSettings(string key);

        int? GetIntFromAppSettings(string key);

        void SetAppSettingsKeyValue(string key, string value);

        string GetStringFromConfig(string sectionName, string key);

        bool? GetBoolFromConfig(string sectionName, string key);

        int? GetIntFromConfig(string sectionName, string key);

        double? GetDoubleFromConfig(string sectionName, string key);
    }
}
