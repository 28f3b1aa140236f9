// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by the microscope implementation (MicroscopeImplBase): loading the offline configuration.</summary>
    public interface IOfflineMicroscope
    {
        void LoadOfflineConfiguration(string configurationFileName);
    }
}
