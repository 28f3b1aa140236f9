/*
 * Contract for registering tile acquisition and tile set copy handlers. Acquisitions are fetched
 * per tile set id, while copy handlers are fetched all at once.
 */
using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Injectables;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface IExternalActionService
{
    void RegisterExternalAcquisition(IExternalTileAcquisition externalAcquisition);
    List<IExternalTileAcquisition> GetExternalTileAcquisitions(Guid tileSetId);
    void RegisterExternalTileSetCopyHandler(IExternalTileSetCopyHandler externalAutoFunction);
    List<IExternalTileSetCopyHandler> GetExternalTileSetCopyHandlers();
}
