/*
 * Declares a COM interface over a native object, exposing three read-only getters: two hand back
 * raw IUnknown pointers as object, one an enSafetyBlankerState value.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0D85D16B-2178-4872-8CBE-C868EB306334"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IPrespecimenBlanker
    {
        /// <summary>
        /// Being IUnknown-based, these getters map to vtable slots in declaration order, so
        /// reordering them breaks calls.
        /// </summary>
        [DispId(0x60010000)]
        object Blanker { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60010001)]
        object GunHardwareBlanker { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60010002)]
        enSafetyBlankerState SafetyBlankerState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
