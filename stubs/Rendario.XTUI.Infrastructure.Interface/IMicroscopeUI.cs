// Stand-in for Rendario.XTUI.Infrastructure.Interface.Applications.IMicroscopeUI of the xT
// user-interface host: the microscope screen, which shows and hides the EasyLift overlay.
namespace Rendario.XTUI.Infrastructure.Interface.Applications
{
    public interface IMicroscopeUI
    {
        bool IsEasyLiftOverlayVisible { get; }

        void ShowEasyLiftOverlay();

        void HideEasyLiftOverlay();
    }
}
