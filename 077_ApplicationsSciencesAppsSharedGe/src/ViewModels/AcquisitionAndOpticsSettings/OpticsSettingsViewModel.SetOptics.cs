using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public partial class OpticsSettingsViewModel
    {
        /// <summary>
        /// Applies the preset's optics to the microscope off the user interface thread.
        /// </summary>
        private Task SetOpticsAsync() => Task.Run(OpticsSettingsService.SetOptics);
    }
}
