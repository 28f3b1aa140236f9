/*
 * Holds one lazily created, process-wide SemApi whose constructor builds one of each service, so
 * every property is non-null from the first read. InjectDynamicHandlers later swaps the microscope
 * state, tile set info and auto-function service for instances the host has prepared. Auto
 * functions registered with the replaced service before that swap are not carried over, because
 * the property then points at the new instance.
 */
using System;
using Maps.Plugin.SEM.API.Services;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API;

public class SemApi : ISemApi
{
    private static SemApi current;
    /// <summary>
    /// Creates the instance on first read, so callers never receive null, even if
    /// InjectDynamicHandlers has not run yet.
    /// </summary>
    public static ISemApi Current
    {
        get
        {
            InitializeIfNeeded();
            return current;
        }
    }

    public static Guid SemPluginGuid => new("{bb3b6396-7dbc-41da-810a-32b583f4d214}");
    
    /// <summary>
    /// Only these three properties have private setters and can be replaced after construction. The
    /// action, validation, template and time estimation services keep the instances built in the
    /// constructor.
    /// </summary>
    public static void InjectDynamicHandlers(MicroscopeState microscopeState, 
        SemTileSetInfo semTileSetInfo, 
        ExternalAutoFunctionsService externalAutoFunctionsService)
    {
        InitializeIfNeeded();
        current.State = microscopeState;
        current.SemTileSetInfo = semTileSetInfo;
        current.ExternalAutoFunctionsService = externalAutoFunctionsService;
    }

    private static void InitializeIfNeeded()
    {
        if (current == null)
        {
            current = new SemApi();
        }
    }

    public IExternalActionService ExternalActionService { get; }
    public IExternalAutoFunctionsService ExternalAutoFunctionsService { get; private set; }
    public IMicroscopeState State { get; private set; }
    public IExternalTileSetValidationService ExternalTileSetValidationService { get; }
    public ISemTileSetInfo SemTileSetInfo { get; private set; }
    public IExternalTileSetTemplateService ExternalTileSetTemplateService { get; }
    public IExternalTimeEstimationService ExternalTimeEstimationService { get;}

    /// <summary>
    /// Gives the three replaceable properties default instances. Until the host injects its
    /// delegates, their queries throw and auto function registration is ignored.
    /// </summary>
    public SemApi()
    {
        ExternalActionService = new ExternalActionService();
        State = new MicroscopeState();
        ExternalTileSetValidationService = new ExternalTileSetValidationService();
        ExternalAutoFunctionsService = new ExternalAutoFunctionsService();
        SemTileSetInfo = new SemTileSetInfo();
        ExternalTileSetTemplateService = new ExternalTileSetTemplateService();
        ExternalTimeEstimationService = new ExternalTimeEstimationService();
    }
}
