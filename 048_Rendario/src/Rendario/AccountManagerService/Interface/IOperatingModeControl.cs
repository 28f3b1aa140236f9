/*
 * Defines the COM contract for reading and switching between productive and service mode, an
 * IDispatch event interface that announces mode changes, and the integer codes a switch request
 * reports back. Fixed GUIDs and explicit enum values keep this binary contract stable for COM
 * clients.
 */
#pragma warning disable 108, 114

namespace Rendario.AccountManagerService.Interface
{
    [System.Runtime.InteropServices.GuidAttribute("E36E1C82-0FC2-445A-9A4F-5E50DB099799")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IOperatingModeControl
    {
        OperatingMode Mode { get; }
        /// <summary>
        /// Each switch method hands its outcome back through an out SwitchOperatingModeReturnValues
        /// parameter rather than through a return value.
        /// </summary>
        void SwitchToServiceMode(out SwitchOperatingModeReturnValues reply);
        void SwitchToServiceModeWithPassword(out SwitchOperatingModeReturnValues reply, string password, bool keepUserSignedIn);
        void SwitchToProductiveMode(out SwitchOperatingModeReturnValues reply, out string[] serviceToolsGoingToStop);
        void SwitchToProductiveModeWithStoppingServiceTools();
    }
    [System.Runtime.InteropServices.GuidAttribute("44BE1B1A-E956-4730-AF9A-977A95D1E1D3")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IOperatingModeControlEvents
    {
        /// <summary>
        /// Late-bound subscribers invoke OnModeChanged by dispatch id 1, so changing this number
        /// breaks them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void OnModeChanged(OperatingMode newMode);
    }
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum OperatingMode
    {
        Productive = 0,
        Service = 1,
    }
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum SwitchOperatingModeReturnValues
    {
        Success = 0,
        UnexpectedError = 1,
        NeedServiceModeProtectionPassword = 2,
        WrongServiceModeProtectionPassword = 3,
        NeedToConfirmStoppingServiceTools = 4,
    }
}
