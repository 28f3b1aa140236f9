/*
 * Registry of tile time estimators, one per Id. All of them are returned without regard to tile
 * set; the tile set id is passed later to each estimator's GetEstimatedTimeForTile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class ExternalTimeEstimationService : IExternalTimeEstimationService
{
    private HashSet<IExternalTileTimeEstimation> registeredExternalTileTimeEstimations;
    
    public ExternalTimeEstimationService()
    {
        registeredExternalTileTimeEstimations = new HashSet<IExternalTileTimeEstimation>();
    }
    
    /// <summary>
    /// Returns a copy, so the caller's list does not change with later registrations.
    /// </summary>
    public List<IExternalTileTimeEstimation> GetExternalTileTimeEstimations()
    {
        return registeredExternalTileTimeEstimations.ToList();
    }

    public void RegisterExternalTileTimeEstimation(IExternalTileTimeEstimation externalTileTimeEstimation)
    {
        // Throws InvalidOperationException if an estimator with the same Id is already registered.
        // Nothing is added in that case.
        if (registeredExternalTileTimeEstimations.Any(r => r.Id == externalTileTimeEstimation.Id))
        {
            throw new InvalidOperationException("External tile time estimation already registered with the SEM API");
        }
        
        registeredExternalTileTimeEstimations.Add(externalTileTimeEstimation);
    }
}
