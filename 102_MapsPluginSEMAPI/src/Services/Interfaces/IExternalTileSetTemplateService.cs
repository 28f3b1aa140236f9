/*
 * Contract for registering tile set template handlers and retrieving every registered handler as a
 * list.
 */
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Injectables;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface IExternalTileSetTemplateService
{
    void RegisterExternalTileSetTemplateHandler(IExternalTileSetTemplateHandler externalTileSetTemplateHandler);
    List<IExternalTileSetTemplateHandler> GetAllExternalTileSetTemplateHandlers();
}
