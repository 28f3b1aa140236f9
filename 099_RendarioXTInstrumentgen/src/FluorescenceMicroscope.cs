/*
 * Declares the homing states and the event identifier for a fluorescence microscope COM object. It
 * also declares a class with a fixed CLSID whose two methods the runtime forwards to that object:
 * GetHomingState and Home.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Values are implicit, so NotHomed is 0, Homing 1 and Homed 2; the COM side exchanges these
    /// integers, so reordering members changes their meaning.
    /// </summary>
    public enum FluorescenceMicroscopeHomingState
    {
        FluorescenceMicroscopeHomingState_NotHomed,
        FluorescenceMicroscopeHomingState_Homing,
        FluorescenceMicroscopeHomingState_Homed
    }

    public enum FluorescenceMicroscopeEvents
    {
        event_FluorescenceMicroscope_HomingStateChanged = 0x0,
    }

    [ComImport]
    [Guid("3D83D96F-1935-4CB3-9824-B6C468891140")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IFluorescenceMicroscopeEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FluorescenceMicroscopeClass : IFluorescenceMicroscope, FluorescenceMicroscope, IFluorescenceMicroscopeEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern FluorescenceMicroscopeHomingState GetHomingState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Home();
    }

}
