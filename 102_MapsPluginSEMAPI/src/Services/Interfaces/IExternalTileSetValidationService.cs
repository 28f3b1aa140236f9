/*
 * Contract that exposes the registered tile set validations read-only, a way to add one, and an
 * event relaying their validation requests.
 */
using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Injectables;

namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface IExternalTileSetValidationService
{
    event EventHandler<Guid> ValidationRequested;
    IReadOnlyList<IExternalTileSetValidation> Validations { get; }
    void RegisterExternalTileSetValidation(IExternalTileSetValidation externalTileSetValidation);
}
