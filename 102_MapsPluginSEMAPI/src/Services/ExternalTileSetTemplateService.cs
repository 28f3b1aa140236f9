/*
 * Registry of tile set template handlers, holding at most one handler per Id. The whole set is
 * handed out with no per-tile-set filtering, so each caller decides which handlers apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class ExternalTileSetTemplateService : IExternalTileSetTemplateService
{
    private HashSet<IExternalTileSetTemplateHandler> registeredExternalTileSetTemplateHandlers;

    public ExternalTileSetTemplateService()
    {
        registeredExternalTileSetTemplateHandlers = new HashSet<IExternalTileSetTemplateHandler>();
    }
    public void RegisterExternalTileSetTemplateHandler(IExternalTileSetTemplateHandler externalTileSetTemplateHandler)
    {
        // A second handler with an Id already in the set causes an InvalidOperationException, and
        // the set is left unchanged.
        if (registeredExternalTileSetTemplateHandlers.Any(r => r.Id == externalTileSetTemplateHandler.Id))
        {
            throw new InvalidOperationException("External tile set template handler already registered with the SEM API");
        }
        
        registeredExternalTileSetTemplateHandlers.Add(externalTileSetTemplateHandler);
    }

    /// <summary>
    /// Returns a copy of the registry. Its order is not guaranteed to follow registration order.
    /// </summary>
    public List<IExternalTileSetTemplateHandler> GetAllExternalTileSetTemplateHandlers()
    {
        return registeredExternalTileSetTemplateHandlers.ToList();
    }
}
