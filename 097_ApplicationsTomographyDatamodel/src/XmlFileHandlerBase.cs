using System;
using System.IO;
using Applications.Tomography.Utilities;
using Applications.Tomography.Utilities.Contracts;
using Rendario.Applications.Common.Logging;
using Applications.SciencesAppsShared.Types.Helpers;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Base for handlers that keep one settings object of type T in an XML file at XmlFilePath;
    /// subclasses supply the update logic.
    /// </summary>
    public abstract class XmlFileHandlerBase<T>
        where T: class 
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Datamodel", typeof(XmlFileHandlerBase<T>));
        /// <summary>
        /// Static, so one lock per closed generic type T, shared by every handler instance and path
        /// of that type within the process.
        /// </summary>
        private static readonly object _syncLock = new object();
        protected T DeserializedObject { get; set; }
        protected T UpdatedObject { get; set; }
        protected T ObjectToBeSerialized { get; set; }
        private IDataContractToXml<T> DataContractToXml { get; }
        public string XmlFilePath { get; }
        private IDirectoryHelper DirectoryHelper { get; }

        protected XmlFileHandlerBase(IDataContractToXml<T> dataContractToXml, IDirectoryHelper directoryHelper, string xmlFilePath)
        {
            DirectoryHelper = directoryHelper;
            DataContractToXml = dataContractToXml;
            XmlFilePath = xmlFilePath;
        }

        /// <summary>
        /// Runs load, caller action and save as one step under the lock; any exception is logged
        /// and rethrown, and the save is skipped.
        /// </summary>
        protected void PerformActionOnXmlFile(Action action)
        {
            try
            {
                lock (_syncLock)
                {
                    DeserializeFromXmlFile();
                    // A missing file leaves UpdatedObject at its previous value instead of
                    // clearing it.
                    if (DeserializedObject != null)
                        UpdatedObject = DeserializedObject;

                    action?.Invoke();

                    // Saves ObjectToBeSerialized, not UpdatedObject, so the action must assign it
                    // before this runs.
                    SerializeToXmlFile();
                }
            }
            catch (Exception ex)
            {
                _log.Developer1.Error(nameof(PerformActionOnXmlFile), "Error while trying to perform action on XML file of type {0}: {1}", typeof(T).ToString(), ex.ToString());
                throw;
            }
        }

        protected void DeserializeFromXmlFile()
        {
            // A missing file yields null rather than an exception.
            DeserializedObject = DirectoryHelper.FileExists(XmlFilePath) ?
                DataContractToXml.Load(XmlFilePath) : default(T);
        }

        protected void SerializeToXmlFile()
        {
            DataContractToXml.Save(XmlFilePath, ObjectToBeSerialized);
        }

        /// <summary>
        /// Create default dataset file if it does not exist.
        /// The method does not replace an existing file.
        /// </summary>
        /// <remarks>In a multi-thread or multi-process environment, protect your call to
        /// this method with xmlFileHandlerBase.PerformActionOnXmlFile</remarks>
        /// <param name="getDefaultValue">A function to get a default value to save. Used only if the file does not exist.</param>
        /// <exception cref="System.IO.IOException">The save operation failed because the xml file was being accessed or updated at the same time</exception>
        /// <returns>True if the default file parameters have been saved to the xml file</returns>
        public bool CreateDefaultFileIfItDoesNotExist(Func<T> getDefaultValue)
        {
            // Takes no lock itself; see the remarks above for concurrent callers.
            return DataContractToXml.SaveDefaultIfMissing(XmlFilePath, getDefaultValue);
        }

        /// <summary>
        /// Load dataset parameters from xml file
        /// </summary>
        /// <exception cref="FileNotFoundException" />
        /// <returns>The dataset parameters</returns>
        public T LoadXmlFileParameter()
        {
            // Unlike DeserializeFromXmlFile, a missing file is an error here.
            if (!DirectoryHelper.FileExists(XmlFilePath))
                throw new FileNotFoundException($"Xml file of type {typeof(T)} not found");

            return DataContractToXml.Load(XmlFilePath);
        }
    }
}
