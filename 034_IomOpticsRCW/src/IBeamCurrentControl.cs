/*
 * Declares beam-current control. Three getters return the minimum, maximum and predicted current
 * as doubles. Setting is split into two calls: StartSetBeamCurrent, which takes the target value,
 * and WaitSetBeamCurrentSettled, which takes no arguments and returns nothing.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("4E0D3E95-7EBA-4896-B404-0ACE211FE3DF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamCurrentControl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetMinimumBeamCurrent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetMaximumBeamCurrent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetPredictedBeamCurrent();
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from either setting call reaches the caller
        /// as an exception rather than a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartSetBeamCurrent([In] double val);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WaitSetBeamCurrentSettled();
    }
}
