using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Returns offline storage information. In offline mode there is no access to icon or the server so there will always
    /// be a default storage path
    /// </summary>
    public class OfflineStorageInformation : IStorageInformation
    {
        // Just use temp as our root storage path
        public string RootStoragePath => Environment.GetEnvironmentVariable("TEMP");
    }
}
