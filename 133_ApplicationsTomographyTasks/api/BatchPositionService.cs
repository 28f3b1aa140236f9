// Added: the batch positions' images and file as the tasks reach them, written from its callers: a position's images lie
// in the session's batch folder, named after the position, the image type and the exposure area, and a position's status
// is kept in the batch positions list file there.
using System;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public class BatchPositionService : IBatchPositionService
    {
        private readonly IDataContractToXml<IBatchPositionsList> _dataContractToXml;
        private readonly IBatchPositionsListXmlFileHandler _fileHandler;

        public BatchPositionService(string sessionDataPath, IDataContractToXml<IBatchPositionsList> dataContractToXml, IDirectoryHelper directoryHelper)
        {
            _dataContractToXml = dataContractToXml ?? throw new ArgumentNullException(nameof(dataContractToXml));
            _fileHandler = new BatchPositionFileHandlerFactory(dataContractToXml, directoryHelper).Create(sessionDataPath);
        }

        private string BatchDirectory => Path.GetDirectoryName(_fileHandler.XmlFilePath);

        public string GetImagePath(IBatchPosition batchPosition, BatchImageType imageType) =>
            Path.Combine(BatchDirectory, $"{batchPosition.Name}_{imageType}.mrc");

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
