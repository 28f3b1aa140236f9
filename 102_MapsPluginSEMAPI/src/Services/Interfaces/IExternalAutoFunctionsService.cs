/*
 * Contract for adding auto functions and fetching those whose ForTileSet accepts a given tile set
 * id.
 */
using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Injectables;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface IExternalAutoFunctionsService
{
    void RegisterExternalAutoFunction(IExternalAutoFunction externalAutoFunction);
    List<IExternalAutoFunction> GetExternalAutoFunctions(Guid tileSetId);
}
