using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Assigns imported microscope settings to a preset in use: the target keeps its display name
    /// and the calibrations of this microscope, and takes copies of the source's optics, acquisition and options.
    /// </summary>
    public class MicroscopeSettingsAssigner : ISettingsAssigner<MicroscopeSettings>
    {
        public void Assign(MicroscopeSettings source, MicroscopeSettings target)
        {
            target.Optics = source.Optics == null ? null : new Optics(source.Optics);
            target.Acquisition = source.Acquisition == null ? null : new Acquisition(source.Acquisition);
            target.Options = source.Options == null ? null : new Options.MicroscopeSettingsOptions
            {
                OpticalModeFilter = source.Options.OpticalModeFilter,
                DdCameraOption = source.Options.DdCameraOption,
                IsI0MeasurementAllowed = source.Options.IsI0MeasurementAllowed
            };
        }
    }
}
