// Added: the contract of DynamicFocusAutoFunctionsViewModel, written from the class.
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.Tomography.GeneralStem.UserInterfaceWpf.Model
{
    public interface IDynamicFocusAutoFunctionsViewModel
    {
        IRelayCommand AutoFocusCommand { get; }

        IRelayCommand AutoEucentricCommand { get; }
    }
}
