using System.Collections.Generic;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Xml file handler for the Batch file for a category.
    /// Has its own directory.
    /// </summary>
    public interface IBatchPositionsListXmlFileHandler
    {
        /// <summary>
        /// Adds new position in list.
        /// </summary>
        /// <param name="xmlParameter">The batch position.</param>
        void AddXmlFileParameter(IBatchPositionParameters xmlParameter);

        /// <summary>
        /// Updates the parameter of position in list.
        /// </summary>
        /// <param name="updatedParameter">The updated position.</param>
        void UpdateXmlFileParameter(IBatchPositionParameters updatedParameter);

        /// <summary>
        /// Updates the collection of parameters of position in the list.
        /// </summary>
        /// <param name="updatedParameter">The updated positions.</param>
        void UpdateXmlFileParameter(IEnumerable<IBatchPositionParameters> updatedParameter);

        /// <summary>
        /// Removes the position from the list.
        /// </summary>
        /// <param name="parameterToBeRemoved">The position to be removed.</param>
        void RemoveXmlFileParameter(IEnumerable<IBatchPositionParameters> parameterToBeRemoved);

        /// <summary>
        /// Move position up from current position.
        /// </summary>
        void MovePositionUp(string positionToMoveName);

        /// <summary>
        /// Move position to the top of the list.
        /// </summary>
        void MovePositionTop(string positionToMoveName);

        /// <summary>
        /// Move position down from current position.
        /// </summary>
        void MovePositionDown(string positionToMoveName);

        /// <summary>
        /// Move position to the bottom of the list.
        /// </summary>
        void MovePositionBottom(string positionToMoveName);

        /// <summary>
        /// Loads all parameters of positions in this file.
        /// </summary>
        /// <returns></returns>
        IBatchPositionsList LoadXmlFileParameter();

        /// <summary>
        /// Create default batch position file if it does not exist.
        /// </summary>
        /// <param name="getDefaultValue">The function to generate default object if it has to be generated.</param>
        bool CreateDefaultFileIfItDoesNotExist(System.Func<IBatchPositionsList> getDefaultValue);

        /// <summary>
        /// Gets the XML file path of this Xml file handler..
        /// </summary>
        string XmlFilePath { get; }
    }
}
