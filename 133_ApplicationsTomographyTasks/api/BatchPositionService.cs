// Added: the batch positions' images and file as the tasks reach them, written from its callers: a position's images lie
// in the session's batch folder under the names that the batch directory helper (139) gives the screens' images, an
// exposure area's image also named after the area's index, and a position's status is kept in the batch positions list
// file there.
using System;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public class BatchPositionService : IBatchPositionService
    {
        private readonly IDataContractToXml<IBatchPositionsList> _dataContractToXml;
        private readonly IBatchPositionsListXmlFileHandler _fileHandler;
        private readonly IBatchDirectoryHelper _batchDirectoryHelper;

        public BatchPositionService(string sessionDataPath, IDataContractToXml<IBatchPositionsList> dataContractToXml, IDirectoryHelper directoryHelper,
            IStatusUpdateService statusUpdateService)
        {
            _dataContractToXml = dataContractToXml ?? throw new ArgumentNullException(nameof(dataContractToXml));
            var factory = new BatchPositionFileHandlerFactory(dataContractToXml, directoryHelper);
            _fileHandler = factory.Create(sessionDataPath);
            _batchDirectoryHelper = new BatchDirectoryHelper(new ParameterAccessor(sessionDataPath, factory), statusUpdateService, directoryHelper);
        }

        private string BatchDirectory => Path.GetDirectoryName(_fileHandler.XmlFilePath);

        public string GetImagePath(IBatchPosition batchPosition, BatchImageType imageType) =>
            _batchDirectoryHelper.GetBatchImagePath(imageType, batchPosition.Name);

        public string GetImagePath(IBatchPosition batchPosition, BatchImageType imageType, int exposureAreaIndex) =>
            Path.Combine(BatchDirectory, $"{batchPosition.Name}_{imageType}_{exposureAreaIndex}.mrc");

        public MicroscopeImage RetrieveImageFromDisk(IBatchPosition batchPosition, BatchImageType imageType)
        {
            var path = GetImagePath(batchPosition, imageType);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(path, new FileNotFoundException(path));
            }
            return new MicroscopeImageReader(path).LoadImage(0);
        }

        /// <summary>The position's entry in the batch positions list file takes its status; a position that the file does not list stays out of it.</summary>
        public void UpdateBatchPosition(IBatchPosition batchPosition)
        {
            var stored = File.Exists(_fileHandler.XmlFilePath)
                ? _dataContractToXml.Load(_fileHandler.XmlFilePath)?.BatchPositions.OfType<BatchPositionParameters>().FirstOrDefault(p => p.Name == batchPosition.Name)
                : null;
            if (stored != null)
            {
                stored.BatchPositionStatus = batchPosition.Status;
                _fileHandler.UpdateXmlFileParameter(stored);
            }
        }
    }
}
