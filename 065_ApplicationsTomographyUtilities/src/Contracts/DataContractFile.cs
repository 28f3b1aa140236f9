/*
 * Round-trips one object through an XML file with DataContractSerializer; Read and Write each take
 * knownTypes, which the serializer needs for derived types stored behind base-typed members.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Applications.Tomography.Utilities.Contracts
{
    /// <summary>
    /// Data contracts in XML files: reads one back, or writes one indented.
    /// </summary>
    public static class DataContractFile
    {
        public static T Read<T>(string filePath, params Type[] knownTypes)
        {
            using (var reader = XmlReader.Create(filePath))
            {
                return (T)new DataContractSerializer(typeof(T), knownTypes).ReadObject(reader);
            }
        }

        public static void Write<T>(string filePath, T value, FileMode mode, params Type[] knownTypes)
        {
            // FileShare.None keeps other opens of the file out while writing, and mode decides
            // whether an existing file is overwritten, appended to or refused.
            using (var stream = new FileStream(filePath, mode, FileAccess.Write, FileShare.None))
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                new DataContractSerializer(typeof(T), knownTypes).WriteObject(writer, value);
            }
        }
    }
}
