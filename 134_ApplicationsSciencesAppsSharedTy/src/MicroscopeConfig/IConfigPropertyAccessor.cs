/*
 * Reads, writes and checks for typed settings addressed by a string key.
 */
namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    public interface IConfigPropertyAccessor
    {
        void WriteSetting<T>(string settingKey, T val);
        T ReadSetting<T>(string settingKey);
        bool HasSetting(string settingKey);
    }
}
