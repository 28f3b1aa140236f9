/*
 * Binds the display filter coclass so that new creates the COM object by its GUID and
 * GetDisplayData calls go straight to it; ComSourceInterfaces names IOpenGlDisplayEvents as the
 * outgoing interface its events arrive through.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComSourceInterfaces("Rendario.Imaging.gen.Pipeline.IOpenGlDisplayEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AC8FB408-7F69-488C-BBA4-77B33CD041B2")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OpenGlDisplayFilterClass : IOpenGlDisplayFilter, OpenGlDisplayFilter, IOpenGlDisplayEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern IntPtr GetDisplayData();
    }
}
