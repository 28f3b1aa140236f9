using System.IO;
using System.Xml.Serialization;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Refers to an object kept as XML in a file of the given name, in the working folder, and
    /// reads it when asked.
    /// </summary>
    public class SerializedReference<T> where T : Persistable
    {
        public SerializedReference(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public string WorkingFolder { get; set; }

        /// <summary>
        /// Reads the object from the file in the working folder.
        /// </summary>
        public T Load()
        {
            return Load(WorkingFolder);
        }

        /// <summary>
        /// Reads the object from the file in the given folder, which becomes the working folder.
        /// </summary>
        public T Load(string folder)
        {
            WorkingFolder = folder;
            using (var stream = File.OpenRead(Path.Combine(folder ?? string.Empty, FileName)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
