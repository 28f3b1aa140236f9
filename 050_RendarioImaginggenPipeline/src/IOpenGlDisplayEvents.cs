/*
 * Defines the outgoing event contract of the display filter: a dispatch-only interface whose one
 * method reports a changed rectangle, a frame number and an end-of-frame flag. It also defines a
 * delegate of the same shape that .NET subscribers register.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Rendario.Common.gen;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComVisible(false)]
    public delegate void IOpenGlDisplayEvents_OnImageDataChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] RectangleInt pChangedRectangle, [In] int frameNumber, [In] bool endOfFrame);

    [Guid("85DC68C9-9245-482E-BD1C-C3A77550E105")]
    [ComImport]
    [DefaultMember("OnImageDataChanged")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IOpenGlDisplayEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        void OnImageDataChanged([In] [MarshalAs(UnmanagedType.Interface)] RectangleInt pChangedRectangle, [In] int frameNumber, [In] bool endOfFrame);
    }
}
