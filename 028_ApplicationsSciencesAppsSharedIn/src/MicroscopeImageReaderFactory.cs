/*
 * Chooses an image reader by file extension. .img and .smv in any letter case get
 * SuperMartyViewImageReader, and every other path, including one without an extension, gets
 * MicroscopeImageReader.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System.IO;
    using Rendario.Applications.Common.Types;

    /// <inheritdoc />
    public class MicroscopeImageReaderFactory : IMicroscopeImageReaderFactory
    {
        /// <inheritdoc />
        public IMicroscopeImageReader Create(string path)
        {
            // For example "scan.IMG" yields ".IMG", which matches, while "scan" yields an empty
            // string and falls through.
            string extension = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(extension))
            {
                if (string.Equals(extension, ".img", System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(extension, ".smv", System.StringComparison.OrdinalIgnoreCase))
                {
                    return new SuperMartyViewImageReader(path);
                }
            }
            
            return new MicroscopeImageReader(path);
        }
    }
}
