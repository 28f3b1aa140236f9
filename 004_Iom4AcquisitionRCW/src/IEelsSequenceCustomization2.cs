/*
 * Declares a COM interface for sequence settings addressed by an integer key, each holding either
 * a bool or a double. SupportsSetting lets a caller test a key before the typed Apply and Get
 * calls, because the interface offers no way to list keys.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("06F3CA7B-808A-4D10-AD0B-E08AE688885F"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEelsSequenceCustomization2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SupportsSetting([In] int key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyBoolSetting([In] int key, [In] bool value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetBoolSetting([In] int key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyDoubleSetting([In] int key, [In] double value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetDoubleSetting([In] int key);
        /// <summary>
        /// Takes no key, so it acts on the object as a whole rather than on a single setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToDefaults();
    }
}
