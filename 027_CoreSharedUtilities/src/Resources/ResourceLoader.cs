using System.IO;
using System.Reflection;

namespace Core.Shared.Utilities.Resources
{
    public static class ResourceLoader
    {
        /// <summary>
        /// The bytes of the resource embedded in the assembly under the namespace; null when there is none.
        /// </summary>
        public static byte[] Load(string name, Assembly assembly, string resourceNamespace)
        {
            using (var stream = assembly.GetManifestResourceStream($"{resourceNamespace}.{name}"))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }
    }
}
