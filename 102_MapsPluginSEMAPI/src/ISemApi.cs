/*
 * Declares the single entry point through which plugins reach the SEM services: registries for
 * injected handlers, plus read-only microscope state and tile set information.
 */
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API;

public interface ISemApi
{
    IExternalActionService ExternalActionService { get; }
    IExternalAutoFunctionsService ExternalAutoFunctionsService { get; }
    IMicroscopeState State { get; }
    IExternalTileSetValidationService ExternalTileSetValidationService { get; }
    ISemTileSetInfo SemTileSetInfo { get; }
    IExternalTileSetTemplateService ExternalTileSetTemplateService { get; }
    IExternalTimeEstimationService ExternalTimeEstimationService { get; }
}
