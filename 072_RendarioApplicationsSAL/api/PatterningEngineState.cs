// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum PatterningEngineState
    {
        Error,
        Idle,
        Milling,
        MillingPaused,
        Paused,
        Pausing,
        Processing,
        ProcessingPaused,
        Resetting,
        Resuming,
        Running,
        Starting,
        Stopped,
        Uninitialized,
        Unknown
    }
}
