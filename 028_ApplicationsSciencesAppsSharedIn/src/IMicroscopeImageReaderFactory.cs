using System.IO;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="MicroscopeImageReaderFactory"/>, as its callers use it.</summary>
    public interface IMicroscopeImageReaderFactory
    {
        IMicroscopeImageReader Create(string path);
    }
}
