// Added: the session's data folder and its batch positions list file, as the batch positions data access and the batch directory helper read them.
using System;
using Applications.Tomography.Datamodel;

namespace Applications.Tomography.BusinessLogic.Persistence
{
    /// <summary>
    /// Hands out the folder of the session that the host opened, and a handler of the batch
    /// positions list file in its Batch folder.
    /// </summary>
    public class ParameterAccessor : IParameterAccessor
    {
        private readonly string _sessionDataDirectory;
        private readonly IBatchPositionFileHandlerFactory _batchPositionFileHandlerFactory;

        public ParameterAccessor(string sessionDataDirectory, IBatchPositionFileHandlerFactory batchPositionFileHandlerFactory)
        {
            _sessionDataDirectory = sessionDataDirectory ?? throw new ArgumentNullException(nameof(sessionDataDirectory));
            _batchPositionFileHandlerFactory = batchPositionFileHandlerFactory ?? throw new ArgumentNullException(nameof(batchPositionFileHandlerFactory));
        }

        public string GetSessionDataDirectory() => _sessionDataDirectory;

        public IBatchPositionsListXmlFileHandler GetBatchPositionsListFileHandler() => _batchPositionFileHandlerFactory.Create(_sessionDataDirectory);
    }
}
