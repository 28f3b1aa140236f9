using System;
using System.IO;
using Applications.Tomography.Utilities.Contracts;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Reads and writes T with the data contract serializer; the known types name the classes
    /// that stand behind an interface T.
    /// </summary>
    public class DataContractToXml<T> : IDataContractToXml<T>
        where T : class
    {
        private readonly Type[] _knownTypes;

        public DataContractToXml(params Type[] knownTypes)
        {
            _knownTypes = knownTypes;
        }

        public T Load(string filePath)
        {
            return DataContractFile.Read<T>(filePath, _knownTypes);
        }

        public void Save(string filePath, T value)
        {
            DataContractFile.Write(filePath, value, FileMode.Create, _knownTypes);
        }

        public bool SaveDefaultIfMissing(string filePath, Func<T> getDefaultValue)
        {
            if (File.Exists(filePath))
            {
                return false;
            }
            // CreateNew fails with an IOException when another writer created the file meanwhile.
            DataContractFile.Write(filePath, getDefaultValue(), FileMode.CreateNew, _knownTypes);
            return true;
        }
    }
}
