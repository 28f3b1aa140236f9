// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ElectronBeamModeControlOffline, OMObjectElectronBeamLensModeControl, OMObjectElectronBeamOpticalMode, OMObjectUCModeControl, ObjectModelControlItem.</summary>
    public interface IControllable
    {
    }
}
