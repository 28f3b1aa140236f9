/*
 * Caches metadata item sequences under an enum identifier through the inherited cacheable-model
 * storage, and clears that storage on Reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Metadata;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Models;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata;

[ExcludeFromCodeCoverage]
public sealed class MetadataCache : CacheableModel, IMetadataCache
{
    public IEnumerable<IMetadataItem> CacheMetadataItems( Enum id, Func<IEnumerable<IMetadataItem>> cacheFunc )
    {
        // The enum's description string, not the enum value itself, is passed as the cache key
        // together with the factory that supplies the items.
        return CacheProperty( cacheFunc, id.ToDescriptionString() );
    }

    public void Reset()
    {
        // Delegates to the base class, so entries stored through CacheMetadataItems are
        // invalidated.
        InvalidateCache();
    }
}
