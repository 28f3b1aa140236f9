namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Factory for Xml File handler that handles batch positions in a list
    /// </summary>
    public interface IBatchPositionFileHandlerFactory
    {
        /// <summary>
        /// Creates file handler.
        /// </summary>
        /// <param name="sessionDataPath">The session data path.</param>
        /// <returns></returns>
        IBatchPositionsListXmlFileHandler Create(string sessionDataPath);
    }
}
