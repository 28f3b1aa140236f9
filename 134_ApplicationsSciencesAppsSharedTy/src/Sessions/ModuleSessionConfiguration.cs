using System;
using System.IO;
using System.Xml.Serialization;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// What a module remembers of its sessions of one type: the storage folder and the file of the
    /// last session. It is kept as XML in the user's application data folder, one file per session
    /// type and operating mode.
    /// </summary>
    public class ModuleSessionConfiguration<T> where T : Persistable
    {
        public string StorageFolder { get; set; }

        public string LastSessionId { get; set; }

        /// <summary>
        /// The folder that holds the configuration files.
        /// </summary>
        public static string ConfigurationFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SciencesAppsShared", "Sessions");

        public static string GetFileName(string sessionTypeId) =>
            Path.Combine(ConfigurationFolder, typeof(T).Name + (sessionTypeId ?? string.Empty) + ".config");

        public void Persist(string sessionTypeId, IFileSystemProvider fileSystemProvider)
        {
            if (!fileSystemProvider.DirectoryExists(ConfigurationFolder))
            {
                fileSystemProvider.CreateDirectory(ConfigurationFolder);
            }
            using (var stream = fileSystemProvider.Create(GetFileName(sessionTypeId)))
            {
                new XmlSerializer(typeof(ModuleSessionConfiguration<T>)).Serialize(stream, this);
            }
        }

        public static ModuleSessionConfiguration<T> Load(string sessionTypeId, IFileSystemProvider fileSystemProvider)
        {
            var fileName = GetFileName(sessionTypeId);
            if (!fileSystemProvider.FileExists(fileName))
            {
                throw new FaultySessionPathException(typeof(T), sessionTypeId, fileName, "The session configuration file does not exist.");
            }
            try
            {
                using (var stream = fileSystemProvider.OpenRead(fileName))
                {
                    return (ModuleSessionConfiguration<T>)new XmlSerializer(typeof(ModuleSessionConfiguration<T>)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException e)
            {
                throw new FaultySessionDeserializationException(typeof(T), sessionTypeId, fileName, e.Message, e);
            }
        }
    }
}
