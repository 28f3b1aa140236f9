namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Reads the settings of one section of the program's configuration file.
    /// </summary>
    public interface ISettingsRetriever
    {
        /// <summary>
        /// Rereads the section from the file, so that a changed value is seen.
        /// </summary>
        void RefreshSection();

        /// <summary>
        /// The value of the key converted to T, or defaultValue where the section or the key is
        /// missing; malformed text throws a FormatException.
        /// </summary>
        T RetrieveSetting<T>(string key, T defaultValue);
    }
}
