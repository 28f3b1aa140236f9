namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Service Tool information as struct.
    /// </summary>
    public struct ServiceTool
    {
        /// <summary>
        ///  Title in Service Tools dialog.
        /// </summary>
        public string Title;

        /// <summary>
        /// Category in Service Tools.
        /// </summary>
        public string Category;

        /// <summary>
        /// Executable file name.
        /// </summary>
        public string ExecutableName;

        /// <summary>
        /// Executable file path including drive.
        /// </summary>
        public string FullExecutableName;

        /// <summary>
        /// Dircetory path in host file system.
        /// </summary>
        public string DirecotryPath;

        /// <summary>
        /// Executable file path including drive.and parameters.
        /// </summary>
        public string FullExecutableNameWithParameters;

        /// <summary>
        /// Order in category for Service Tools dialog.
        /// </summary>
        public int OrderInCategory;
    }
}
