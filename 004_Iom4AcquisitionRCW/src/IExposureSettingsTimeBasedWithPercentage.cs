/*
 * Declares a COM interface for a settable acquisition percentage and its supported range. Callers
 * can read the range first so they can pick a value within its bounds.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FCE2B580-79E5-4BAA-AB00-F9ED2EA71C05"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsTimeBasedWithPercentage
    {
        [DispId(0x60020000)]
        RangeDouble SupportedAcquisitionPercentageRange { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        double AcquisitionPercentage { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
