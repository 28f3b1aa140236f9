namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Provides functionality for dealing with a session - be it loading, saving, selecting etc.
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// Determines whether the Storage Folder exists.
        /// </summary>
        /// <returns>True if there is a storage folder.</returns>
        bool StorageFolderExists();

        /// <summary>
        /// Returns the default storage folder
        /// </summary>
        string GetDefaultStorageFolder();

        /// <summary>
        /// Tells whether the session name may still be changed.
        /// </summary>
        bool CanChangeSessionName();

        bool IsValidSessionName(string name);

        /// <summary>
        /// Sets the default storage folder.
        /// </summary>
        /// <param name="defaultStorageFolder">The default storage folder.</param>
        void SetDefaultStorageFolder(string defaultStorageFolder);

        /// <summary>
        /// Creates a session with this name in the output folder.
        /// </summary>
        void CreateSession(string name, string outputFolder);

        /// <summary>
        /// Changes the name and output folder of the current session.
        /// </summary>
        void EditSession(string name, string outputFolder);

        /// <summary>
        /// Clears the session data.
        /// </summary>
        void ClearSession();
    }
}
