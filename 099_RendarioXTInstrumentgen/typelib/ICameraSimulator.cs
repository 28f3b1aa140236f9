// Stands in for ICameraSimulator of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Gives access to camera image buffers as a COM dispatch interface whose members are all
    /// InternalCall. A buffer can be reached by a camera-name string or by an ImageDataSource
    /// object. Each way has a get and set pair that exchanges IRawImage2 images marshaled as COM
    /// interfaces. The remaining members list device names and fetch hardware information for a
    /// given name.
    /// </summary>
    public interface ICameraSimulator
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743808)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Rendario.Imaging.gen.IRawImage2 GetCameraImageBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName);

        /// <summary>
        /// Although the image parameter is named ppIImage, it is an [In] interface passed by value,
        /// so this call passes an image in and returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743809)]
        void SetCameraImageBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743810)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Rendario.Imaging.gen.IRawImage2 GetImageDataSourceBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743811)]
        void SetImageDataSourceBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);

        /// <summary>
        /// Returns the camera device names as a managed string array, which COM interop fills from
        /// a SAFEARRAY by default.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743812)]
        string[] GetCameraDevicesSafeArray();

        /// <summary>
        /// Returns a BSTR name for the given data source, which is the same string type the
        /// CameraName parameters take.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743813)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string QueryCameraNameFromDataSource([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743814)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetCameraHwInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName);
    }
}
