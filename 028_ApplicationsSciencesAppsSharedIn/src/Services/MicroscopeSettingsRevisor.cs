/*
 * Walks every stored preset of a module configuration service. For each preset whose acquisition
 * names a camera the instrument offers, it lets that camera revise parameters built from the
 * camera's defaults and the preset's acquisition. It then copies back only exposure time, binning
 * and readout area into the preset's camera object. Presets whose camera isn't found are left
 * untouched.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <summary>
/// Brings the acquisition of each preset in line with its camera: the camera revises the stored
/// exposure time, binning and readout area, and the preset takes the revised values.
/// </summary>
public class MicroscopeSettingsRevisor : IMicroscopeSettingsRevisor
{
    private IOmpInstrumentProvider InstrumentProvider { get; }

    public MicroscopeSettingsRevisor(IOmpInstrumentProvider instrumentProvider)
    {
        InstrumentProvider = instrumentProvider.ThrowWhenNull(nameof(instrumentProvider));
    }

    public void ReviseSettings<TMicroscopeSettings>(IModuleConfigurationService<TMicroscopeSettings> appDataService)
        where TMicroscopeSettings : MicroscopeSettings
    {
        // The camera list is read once and used for all presets.
        var cameras = InstrumentProvider.CreateInstrument().Acquisition.AvailableCameras;
        foreach (var settings in appDataService.GetAvailableItems().Select(appDataService.Get))
        {
            var camera = settings.Acquisition?.Camera;
            // Null entries in the camera list are skipped before names are compared.
            var detector = cameras.FirstOrDefault(c => c != null && c.Name == camera?.Name);
            if (detector == null)
            {
                continue;
            }

            // The camera's default parameters are the base, the preset's acquisition is applied on
            // top, and the camera then revises the combined set.
            var acquisitionParameters = detector.GetDefaultAcqParams();
            acquisitionParameters.FromSharedAcquisition(settings.Acquisition);
            detector.ReviseParameters(acquisitionParameters);
            var revised = acquisitionParameters.ToSharedAcquisition().Camera;
            // Only these three values are copied back. Every other camera field of the preset
            // keeps its stored value.
            camera.ExposureTime = revised.ExposureTime;
            camera.Binning = revised.Binning;
            camera.ReadoutArea = revised.ReadoutArea;
        }
    }
}
