using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.Types.Helpers;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Handler for batch position Xml File that corresponding to a category
    /// </summary>
    /// <seealso cref="Applications.Tomography.Datamodel.IBatchPositionFileHandlerFactory" />
    public class BatchPositionFileHandlerFactory : IBatchPositionFileHandlerFactory
    {
        /// <summary>
        /// The batch directory name
        /// </summary>
        public const string BatchDirectoryName = "Batch";
        /// <summary>
        /// The position list file name
        /// </summary>
        private const string BatchPositionsListFileName = "BatchPositionsList.xml";

        /// <summary>
        /// The data contract to XML
        /// </summary>
        private readonly IDataContractToXml<IBatchPositionsList> _dataContractToXml;
        /// <summary>
        /// The directory helper
        /// </summary>
        private readonly IDirectoryHelper _directoryHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchPositionFileHandlerFactory"/> class.
        /// </summary>
        /// <param name="dataContractToXml">The data contract to XML.</param>
        /// <param name="directoryHelper">The directory helper.</param>
        /// <exception cref="System.ArgumentNullException">
        /// dataContractToXml
        /// or
        /// directoryHelper
        /// </exception>
        public BatchPositionFileHandlerFactory([NotNull]IDataContractToXml<IBatchPositionsList> dataContractToXml,
                                               [NotNull] IDirectoryHelper directoryHelper)
        {
            // The null checks run in the constructor so that a missing dependency fails here, not
            // on the first Create call.
            _dataContractToXml = dataContractToXml ?? throw new ArgumentNullException("dataContractToXml");
            _directoryHelper = directoryHelper ?? throw new ArgumentNullException("directoryHelper");
        }
        
        /// <summary>
        /// Creates batch position Xml file handler.
        /// </summary>
        /// <param name="sessionDataPath">The session data path.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Session Directory does not exists.</exception>
        public IBatchPositionsListXmlFileHandler Create(string sessionDataPath)
        {
            // This also creates the Batch folder if it is missing, so a handler is only built for
            // a path whose parent folder exists.
            var xmlFilePath = GetBatchPositionsListFilePath(sessionDataPath);

            // Each call returns a new handler bound to one file path. Handlers created for the
            // same session share that file.
            return new BatchPositionsListXmlFileHandler(_dataContractToXml,
                                                         _directoryHelper,
                                                         xmlFilePath);
        }

        /// <summary>
        /// Gets batch position list file path.
        /// </summary>
        /// <param name="sessionDataPath">The session data path.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Session Directory does not exists.</exception>
        private string GetBatchPositionsListFilePath(string sessionDataPath)
        {
            // The session folder must already exist. Only the Batch subfolder below it is created
            // on demand.
            if (!_directoryHelper.DirectoryExists(sessionDataPath))
            {
                // This fails instead of creating the session folder, so a mistyped session path
                // does not quietly create a new folder tree.
                throw new InvalidOperationException("Session Directory does not exists.");
            }
            var batchDirectoryPath = _directoryHelper.CombinePath(sessionDataPath, BatchDirectoryName);
            // The check makes repeated Create calls for the same session leave an existing Batch
            // folder as it is.
            if (!_directoryHelper.DirectoryExists(batchDirectoryPath))
            {
                _directoryHelper.CreateDirectory(batchDirectoryPath);
            }
            // The result is sessionDataPath, then Batch, then BatchPositionsList.xml. The file
            // itself is not created here.
            return _directoryHelper.CombinePath(batchDirectoryPath, BatchPositionsListFileName);
        }
    }
}
