/*
 * Collects tile set validations and relays each one's ValidationRequested through a single service
 * event, keeping the original sender and tile set id.
 */
using System;
using System.Collections.Generic;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class ExternalTileSetValidationService : IExternalTileSetValidationService
{
    private List<IExternalTileSetValidation> validations;

    public IReadOnlyList<IExternalTileSetValidation> Validations => validations;
    public event EventHandler<Guid> ValidationRequested;

    public ExternalTileSetValidationService()
    {
        validations = new List<IExternalTileSetValidation>();
    }

    public void RegisterExternalTileSetValidation(IExternalTileSetValidation externalTileSetValidation)
    {
        // There is no duplicate check here. Registering the same validation twice lists it twice
        // and subscribes twice, so its requests are relayed twice.
        validations.Add(externalTileSetValidation);
        externalTileSetValidation.ValidationRequested += ExternalTileSetValidation_ValidationRequested;
    }

    private void ExternalTileSetValidation_ValidationRequested(object sender, Guid e)
    {
        // With no subscribers, the request is dropped silently.
        ValidationRequested?.Invoke(sender, e);
    }
}
