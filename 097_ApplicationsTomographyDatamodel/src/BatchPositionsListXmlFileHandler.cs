using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// File handler for the batch position list XML file.
    /// </summary>
    /// <seealso cref="Applications.Tomography.Datamodel.BatchPositionsList"/>
    /// <seealso cref="Applications.Tomography.Datamodel.XmlFileHandlerBase{BatchPositionsList}"/>
    public class BatchPositionsListXmlFileHandler : XmlFileHandlerBase<IBatchPositionsList>, IBatchPositionsListXmlFileHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatchPositionsListXmlFileHandler"/> class.
        /// </summary>
        /// <param name="batchPositionsListDataContractToXml">The batch position list data contract to XML.</param>
        /// <param name="directoryHelper">The directory helper.</param>
        /// <param name="xmlFilePath">The XML file path.</param>
        internal BatchPositionsListXmlFileHandler(
                                                   IDataContractToXml<IBatchPositionsList> batchPositionsListDataContractToXml,
                                                   IDirectoryHelper directoryHelper,
                                                   string xmlFilePath)
            : base(batchPositionsListDataContractToXml, directoryHelper, xmlFilePath)
        {
        }

        /// <summary>
        /// Adds parameter to the list.
        /// </summary>
        /// <param name="xmlParameter">The XML parameter.</param>
        public void AddXmlFileParameter(IBatchPositionParameters xmlParameter)
        {
            // Every public change goes through PerformActionOnXmlFile with a lambda. The private
            // method it wraps works on UpdatedObject and hands the result back through
            // ObjectToBeSerialized.
            PerformActionOnXmlFile(() =>
                AddNewXmlFileParameter(xmlParameter));
        }

        /// <summary>
        /// Removes the parameter from the list.
        /// </summary>
        /// <param name="parameterToBeRemoved">The parameter to be removed.</param>
        public void RemoveXmlFileParameter(IEnumerable<IBatchPositionParameters> parameterToBeRemoved)
        {
            // Removal takes a collection so that several positions are removed in one file
            // operation.
            PerformActionOnXmlFile(
                () =>
                    DeleteXmlFileParameter(parameterToBeRemoved));
        }

        /// <summary>
        /// Updates the selected parameter.
        /// </summary>
        /// <param name="updatedParameter">The updated parameter.</param>
        public void UpdateXmlFileParameter(IBatchPositionParameters updatedParameter)
        {
            // This single-item overload and the collection overload below share the same update
            // path on UpdatedObject.
            PerformActionOnXmlFile(
                () =>
                    UpdatePreExistingXmlFileParameter(updatedParameter));
        }

        /// <summary>
        /// Updates the collection of <see cref="IBatchPositionParameters"/>.
        /// </summary>
        /// <param name="updatedParameter">The updated parameters.</param>
        public void UpdateXmlFileParameter(IEnumerable<IBatchPositionParameters> updatedParameter)
        {
            // All items are applied within one PerformActionOnXmlFile call, and
            // ObjectToBeSerialized is set once after the loop.
            PerformActionOnXmlFile(
                () =>
                    UpdatePreExistingXmlFileParameter(updatedParameter));
        }

        /// <summary>
        /// Moves the position up one place in the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        public void MovePositionUp(string positionToMoveName)
        {
            // Positions are identified by name for reordering, so the move targets the entry whose
            // name matches.
            PerformActionOnXmlFile(
                () => MoveExistingPositionUp(positionToMoveName));
        }

        /// <summary>
        /// Moves the position to top of the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position e to move.</param>
        public void MovePositionTop(string positionToMoveName)
        {
            PerformActionOnXmlFile(
                () => MoveExistingPositionTop(positionToMoveName));
        }

        /// <summary>
        /// Moves the position one position down the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        public void MovePositionDown(string positionToMoveName)
        {
            PerformActionOnXmlFile(
                () => MoveExistingPositionDown(positionToMoveName));
        }

        /// <summary>
        /// Moves the position to bottom of the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        public void MovePositionBottom(string positionToMoveName)
        {
            PerformActionOnXmlFile(
                () => MoveExistingPositionBottom(positionToMoveName));
        }

        
        /// <summary>
        /// Moves the position up one place in the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        private void MoveExistingPositionUp(string positionToMoveName)
        {
            // The list itself decides what happens when the position is already first or the name
            // is not found.
            UpdatedObject.MoveUp(positionToMoveName);
            // Assigning ObjectToBeSerialized marks the reordered list as the object to write back.
            // Each private action ends with this assignment.
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Moves the position to the top of the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        private void MoveExistingPositionTop(string positionToMoveName)
        {
            // Moving to the top keeps the relative order of the remaining positions as decided by
            // MoveToTop.
            UpdatedObject.MoveToTop(positionToMoveName);
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Moves the position down one place in the list.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        private void MoveExistingPositionDown(string positionToMoveName)
        {
            // The list itself decides what happens when the position is already last or the name
            // is not found.
            UpdatedObject.MoveDown(positionToMoveName);
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Moves the position to the end of the list bottom.
        /// </summary>
        /// <param name="positionToMoveName">Name of the position to move.</param>
        private void MoveExistingPositionBottom(string positionToMoveName)
        {
            // Moving to the bottom keeps the relative order of the remaining positions as decided
            // by MoveToBottom.
            UpdatedObject.MoveToBottom(positionToMoveName);
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Adds the new XML file parameter.
        /// </summary>
        /// <param name="xmlParameter">The XML parameter.</param>
        private void AddNewXmlFileParameter(IBatchPositionParameters xmlParameter)
        {
            // The list stores the concrete BatchPositionParameters type, so the interface argument
            // is cast before it is added.
            UpdatedObject.AddParameterToXmlFile(xmlParameter as BatchPositionParameters);
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Updates the pre existing XML parameter.
        /// </summary>
        /// <param name="updatedParameter">The updated parameter.</param>
        private void UpdatePreExistingXmlFileParameter(IBatchPositionParameters updatedParameter)
        {
            // The list's UpdateParameterOfXmlFile decides which stored entry this parameter
            // replaces.
            UpdatedObject.UpdateParameterOfXmlFile(updatedParameter as BatchPositionParameters);
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Updates the pre existing XML file parameter.
        /// </summary>
        /// <param name="updatedParameters">The updated parameters.</param>
        private void UpdatePreExistingXmlFileParameter(IEnumerable<IBatchPositionParameters> updatedParameters)
        {
            // Items are applied in the order the sequence gives them, all to the same
            // UpdatedObject.
            foreach (var updatedParameter in updatedParameters)
            {
                UpdatedObject.UpdateParameterOfXmlFile(updatedParameter as BatchPositionParameters);
            }
            ObjectToBeSerialized = UpdatedObject;
        }

        /// <summary>
        /// Deletes the XML file parameter.
        /// </summary>
        /// <param name="parameterToBeRemoved">The XML parameter.</param>
        private void DeleteXmlFileParameter(IEnumerable<IBatchPositionParameters> parameterToBeRemoved)
        {
            // The removal method takes the concrete element type, so the sequence is cast before
            // it is passed.
            UpdatedObject.RemoveParameterFromXmlFile(parameterToBeRemoved.OfType<BatchPositionParameters>().ToList());
            ObjectToBeSerialized = UpdatedObject;
        }       
    }
}
