using System;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Reads and writes one data contract of type T as an XML file.
    /// </summary>
    public interface IDataContractToXml<T>
        where T : class
    {
        T Load(string filePath);

        void Save(string filePath, T value);

        /// <summary>
        /// Saves the default value only when no file exists at the path; true when it was saved.
        /// </summary>
        bool SaveDefaultIfMissing(string filePath, Func<T> getDefaultValue);
    }
}
