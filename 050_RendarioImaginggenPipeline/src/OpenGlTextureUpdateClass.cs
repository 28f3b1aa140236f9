/*
 * Binds the texture-update coclass so that new creates the COM object and each extern method
 * forwards to the IOpenGlTextureUpdate member with the same dispatch id; unlike the filter class,
 * it declares no event source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("720C3521-F501-4F53-915C-05C44B3F722E")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OpenGlTextureUpdateClass : IOpenGlTextureUpdate, OpenGlTextureUpdate
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern void Connect([MarshalAs(UnmanagedType.Interface)] OpenGlDisplayFilter filter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void UpdateTexture(int glTextureFormat, [In] bool openGlv3);

        /// <summary>
        /// The 256-bin default declared here is the one used when the caller's variable is typed as
        /// the class rather than the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        public virtual extern int[] Histogram([In] int bins = 256);
    }
}
