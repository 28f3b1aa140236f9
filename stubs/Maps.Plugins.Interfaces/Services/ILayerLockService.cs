// Stands in for the Maps host's layer lock service, which gives the lock of a layer by its id; the host hands it in.
using System;

namespace Maps.Plugins.Interfaces.Services
{
    public interface ILayerLockService
    {
        ILayerLock this[Guid layerGuid] { get; }
    }
}
