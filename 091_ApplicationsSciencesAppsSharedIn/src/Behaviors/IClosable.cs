namespace Applications.SciencesAppsShared.InfrastructureWpf.Behaviors
{
    /// <summary>
    /// Allows passing a Close function to IServiceLocator
    /// </summary>
    public interface IClosable
    {
        /// <summary>
        /// Executes a close action
        /// </summary>
        void Close();
    }
}
