using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Metadata
{
    /// <summary>
    /// Keeps the metadata items built for an image, by the id of what they describe.
    /// </summary>
    public interface IMetadataCache
    {
        IEnumerable<IMetadataItem> CacheMetadataItems(Enum id, Func<IEnumerable<IMetadataItem>> cacheFunc);
        void Reset();
    }
}
