/*
 * Keeps two registries of host-injected handlers: tile acquisitions and tile set copy handlers.
 * Registering a handler whose Id is already present throws InvalidOperationException and leaves
 * the registry unchanged. Acquisitions are looked up per tile set by asking each handler's
 * ForTileSet, while copy handlers are returned all together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class ExternalActionService : IExternalActionService
{
    private HashSet<IExternalTileAcquisition> registeredExternalTileAcquisitions;
    private HashSet<IExternalTileSetCopyHandler> registeredExternalTileSetCopyHandler;
    
    public ExternalActionService()
    {
        registeredExternalTileAcquisitions = new HashSet<IExternalTileAcquisition>();
        registeredExternalTileSetCopyHandler = new HashSet<IExternalTileSetCopyHandler>();
    }
    
    /// <summary>
    /// Calls ForTileSet on every registered acquisition and returns a new list, which is empty when
    /// none accept the id. The order follows HashSet enumeration, not registration order.
    /// </summary>
    public List<IExternalTileAcquisition> GetExternalTileAcquisitions(Guid tileSetId)
    {
        var tileAcquisitions = new List<IExternalTileAcquisition>();

        foreach (var acquisition in registeredExternalTileAcquisitions)
        {
            if (acquisition.ForTileSet(tileSetId))
            {
                tileAcquisitions.Add(acquisition);
            }
        }

        return tileAcquisitions;
    }

    public void RegisterExternalAcquisition(IExternalTileAcquisition externalAcquisition)
    {
        // Duplicates are judged by Id, so two distinct objects sharing an Id cannot both be
        // registered. The HashSet itself would compare with the handlers' own equality instead.
        if (registeredExternalTileAcquisitions.Any(r => r.Id == externalAcquisition.Id))
        {
            throw new InvalidOperationException("External tile acquisition already registered with the SEM API");
        }
        
        registeredExternalTileAcquisitions.Add(externalAcquisition);
    }

    public void RegisterExternalTileSetCopyHandler(IExternalTileSetCopyHandler externalTileSetCopyHandler)
    {
        // Same Id rule as for acquisitions: a second copy handler with a known Id throws before
        // anything is added.
        if (registeredExternalTileSetCopyHandler.Any(r => r.Id == externalTileSetCopyHandler.Id))
        {
            throw new InvalidOperationException("External tile set copy handler already registered with the SEM API");
        }
        
        registeredExternalTileSetCopyHandler.Add(externalTileSetCopyHandler);
    }

    /// <summary>
    /// Returns a new list on each call, so callers can change it without touching the registry.
    /// </summary>
    public List<IExternalTileSetCopyHandler> GetExternalTileSetCopyHandlers()
    {
        return registeredExternalTileSetCopyHandler.ToList();
    }
}
