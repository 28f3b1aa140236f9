// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    [System.Flags]
    public enum PostLoadAction
    {
        None = 0,
        CheckEliminatedStagePosition = 1 << 0,
        CheckMicroscopeStates = 1 << 1,
        ControlMicroscopeDevices = 1 << 2,
        MakeNavCamPicture = 1 << 3,
        MoveToEucentricPosition = 1 << 4,
        MoveToEucentricXY = 1 << 5,
        All = CheckEliminatedStagePosition | CheckMicroscopeStates | ControlMicroscopeDevices | MakeNavCamPicture | MoveToEucentricPosition | MoveToEucentricXY
    }
}
