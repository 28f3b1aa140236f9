// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum StageNavigationViewType
    {
        Auto,
        AutoUserOrOptical,
        EBeam,
        Electron,
        ElectronView,
        FIB,
        InfraRed,
        Ion,
        Light,
        Milling,
        Optical,
        Quad,
        SpecimenCenter,
        SpecimenCenterRotationAxis,
        User
    }
}
