using Applications.Tomography.Datamodel;

namespace Applications.Tomography.BusinessLogic.Persistence
{
    /// <summary>
    /// The current session's data folder and its batch positions list file.
    /// </summary>
    public interface IParameterAccessor
    {
        string GetSessionDataDirectory();

        IBatchPositionsListXmlFileHandler GetBatchPositionsListFileHandler();
    }
}
