/*
 * Coclass for a camera simulator that reads and replaces image buffers. Buffers are exchanged as
 * IRawImage2 COM interfaces. They can be looked up either by a camera name passed as a BSTR or by
 * an ImageDataSource interface. QueryCameraNameFromDataSource maps a data source to its camera
 * name, which links the two kinds of lookup. GetCameraDevicesSafeArray lists the available names.
 * Dispatch IDs run consecutively and must match the native type library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.Imaging.gen;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("92C4191F-96BC-48B6-B89F-211A0E15B83B")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class CameraSimulatorClass : ICameraSimulator, CameraSimulator {
        
        /// <summary>
        /// The name goes in as a BSTR, and the result comes back as an interface reference to the
        /// native image, not a managed copy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743808)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetCameraImageBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName);
        
        /// <summary>
        /// Takes the same name key as GetCameraImageBuffer together with an image interface passed
        /// in-only, so a buffer read earlier can be handed back after changes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743809)]
        public virtual extern void SetCameraImageBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);
        
        /// <summary>
        /// Keyed by the data-source interface instead of a name. SetImageDataSourceBuffer is the
        /// matching writer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743810)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageDataSourceBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743811)]
        public virtual extern void SetImageDataSourceBuffer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);
        
        /// <summary>
        /// The string[] return uses COM's default array marshalling (a SAFEARRAY of BSTRs). The
        /// names returned can be used as the CameraName argument of the other methods.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743812)]
        public virtual extern string[] GetCameraDevicesSafeArray();
        
        /// <summary>
        /// Turns an ImageDataSource into the camera name that the name-keyed methods accept.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743813)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string QueryCameraNameFromDataSource([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ImageDataSource pImageDataSource);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743814)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetCameraHwInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string CameraName);
    }
}
