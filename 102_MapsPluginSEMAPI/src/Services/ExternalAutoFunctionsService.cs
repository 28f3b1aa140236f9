/*
 * Registry of auto functions that receives the host's CommonAutoFunctionActions and hands them to
 * each function as it registers. Registration must come after InjectCommonAutoFunctionActions.
 * Before that call, RegisterExternalAutoFunction returns without storing the function, and calling
 * the inject method clears every earlier registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugin.SEM.API.Types;

namespace Maps.Plugin.SEM.API.Services;

public class ExternalAutoFunctionsService : IExternalAutoFunctionsService
{
    private HashSet<IExternalAutoFunction> registeredExternalAutoFunctions;
    private CommonAutoFunctionActions commonAutoFunctionActions;


    public ExternalAutoFunctionsService()
    {
        registeredExternalAutoFunctions = new HashSet<IExternalAutoFunction>();
    }

    public void InjectCommonAutoFunctionActions(CommonAutoFunctionActions commonAutoFunctionActions)
    {
        this.commonAutoFunctionActions = commonAutoFunctionActions;
        // Replacing the set drops all previously registered auto functions, so each one has to
        // register again after this call.
        registeredExternalAutoFunctions = new HashSet<IExternalAutoFunction>();
    }

    /// <summary>
    /// Filters with ForTileSet on each call and returns a fresh list, possibly empty.
    /// </summary>
    public List<IExternalAutoFunction> GetExternalAutoFunctions(Guid tileSetId)
    {
        var externalAutoFunctions = new List<IExternalAutoFunction>();

        foreach (var autoFunction in registeredExternalAutoFunctions)
        {
            if (autoFunction.ForTileSet(tileSetId))
            {
                externalAutoFunctions.Add(autoFunction);
            }
        }

        return externalAutoFunctions;
    }

    public void RegisterExternalAutoFunction(IExternalAutoFunction externalAutoFunction)
    {
        if (registeredExternalAutoFunctions.Any(r => r.Id == externalAutoFunction.Id))
        {
            throw new InvalidOperationException("External auto function is already registered with the SEM API");
        }
        
        // The duplicate Id check above runs first, so a repeated Id still throws even while the
        // actions are missing.
        if (commonAutoFunctionActions == null) //If this is null the internal mechanics or common data may not be initialized and could result in NRE
        {                                      //So we return here, until the corrosponding monitor is told to data is initialized
            return;
        }
        
        // Actions are injected before the add, so every function returned by
        // GetExternalAutoFunctions already has CommonActions set.
        externalAutoFunction.InjectExternalAutoFunctionActions(commonAutoFunctionActions);
        registeredExternalAutoFunctions.Add(externalAutoFunction);
    }
}
