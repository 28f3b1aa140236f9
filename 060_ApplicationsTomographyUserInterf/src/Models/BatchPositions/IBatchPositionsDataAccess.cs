/*
 * Declares the data-access contract for batch positions: loading them, looking one up by name,
 * validating, adding, updating, deleting and reordering them, and reading their stored images.
 * Changes are announced through BatchPositionsChanged, whose handlers get the positions as a
 * sequence of parameter objects. Callers work with two shapes of a position: data models for
 * edits, updates and deletes, and parameters for loading, validating and adding.
 */
using System.Collections.Generic;
using Applications.Tomography.Datamodel;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public interface IBatchPositionsDataAccess
    {
        event DataAccessChangedEventHandler BatchPositionsChanged;

        IEnumerable<IBatchPositionParameters> LoadBatchPositions();

        IBatchPositionParameters RetrieveBatchPosition(string positionName);

        void DeleteBatchPositions(IEnumerable<IBatchPositionDataModel> batchPositions);

        MicroscopeImage RetrieveBatchImageFromDisk(IBatchPositionDataModel batchPosition, NavigationImageType imageType);

        /// <summary>
        /// The successful value has the same parameter type that AddBatchPosition accepts, so a
        /// validated result can be passed on to an add.
        /// </summary>
        Result<IBatchPositionParameters> ValidateBatchPosition(IBatchPositionDataModel dataModel, bool lowDose,
            MicroscopeImage searchImage, ILamellaParameters lamellaParameters);

        bool AddBatchPosition(IBatchPositionParameters batchPositionParameters, MicroscopeImage searchImage,
            MicroscopeImage overviewImage, int retryCount);

        void UpdateBatchPosition(IBatchPositionDataModel batchPositionDataModel);

        void UpdateBatchPositions(IEnumerable<IBatchPositionDataModel> batchPositionDataModels);

        void UpdateStatus(IEnumerable<IBatchPositionDataModel> batchPositionDataModels);

        void UpdateMultipleBatchPositions(IEnumerable<IBatchPositionParameters> batchPositions);

        /// <summary>
        /// The four move operations identify the position by its name string rather than by a data
        /// model object.
        /// </summary>
        void MovePositionUp(string positionToMoveName);

        void MovePositionTop(string positionToMoveName);

        void MovePositionDown(string positionToMoveName);

        void MovePositionBottom(string positionToMoveName);
        bool IsOverviewImageStored(string overviewImageName);
        /// <summary>
        /// Delegate type nested in the interface that BatchPositionsChanged uses; a handler
        /// receives the positions as parameter objects.
        /// </summary>
        public delegate void DataAccessChangedEventHandler(IEnumerable<IBatchPositionParameters> positions);
    }
}
