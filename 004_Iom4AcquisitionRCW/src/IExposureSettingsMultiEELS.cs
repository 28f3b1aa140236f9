/*
 * Declares a COM interface that reports multi-EELS limits: a frame exposure time range and the
 * maximum counts of energy offsets and frames to average. It also has a settable array of
 * ExposureSettingsMultiEELS records.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E0E8EEB4-4DDB-4420-AC40-A892C6C63800"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IExposureSettingsMultiEELS
    {
        [DispId(0x60020000)]
        RangeDouble SupportedFrameExposureTimeRange { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        uint MaximumNumberOfEnergyOffsets { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020002)]
        uint MaximumNumberOfFramesToAverage { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The getter returns a managed copy of the native array. Changing its elements has no
        /// effect until the whole array is assigned back through the setter.
        /// </summary>
        [DispId(0x60020003)]
        ExposureSettingsMultiEELS[] ExposureParameters { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] set; }
    }
}
