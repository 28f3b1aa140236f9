/*
 * Declares the dual COM interface that takes a display filter through Connect, updates a texture
 * given a GL texture format and a version flag, and computes a histogram.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [Guid("B52EB309-752A-478C-BDB2-5534D9408FA8")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IOpenGlTextureUpdate
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        void Connect([MarshalAs(UnmanagedType.Interface)] OpenGlDisplayFilter filter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        void UpdateTexture(int glTextureFormat, [In] bool openGlv3);

        /// <summary>
        /// The SAFEARRAY of 32-bit integers arrives as an int[], and a caller that omits bins
        /// passes 256.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] Histogram([In] int bins = 256);
    }
}
