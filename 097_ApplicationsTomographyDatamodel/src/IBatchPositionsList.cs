using System.Collections.Generic;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// The ordered positions of a batch, as the batch positions list file holds them.
    /// </summary>
    public interface IBatchPositionsList
    {
        IEnumerable<IBatchPositionParameters> BatchPositions { get; }

        void AddParameterToXmlFile(BatchPositionParameters parameter);

        void UpdateParameterOfXmlFile(BatchPositionParameters parameter);

        void RemoveParameterFromXmlFile(IEnumerable<BatchPositionParameters> parameters);

        void MoveUp(string positionName);

        void MoveToTop(string positionName);

        void MoveDown(string positionName);

        void MoveToBottom(string positionName);
    }
}
