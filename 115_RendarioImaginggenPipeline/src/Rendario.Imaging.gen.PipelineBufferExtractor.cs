/*
 * Wraps a COM class so managed code can create it and fetch its buffers as typed interfaces,
 * covering images, pattern acquisition, pixel streams and four kinds of spectrum data. The runtime
 * supplies each method body and forwards the call to the underlying COM object.
 */
namespace Rendario.Imaging.gen.Pipeline {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.Imaging.gen.Scanning;
    using Rendario.Imaging.gen.Spectrum;

    /// <summary>
    /// The GUID is the COM class identifier the runtime uses to create the object, and
    /// ComSourceInterfaces lets clients subscribe to its events through the events interface.
    /// </summary>
    [ComImport]
    [Guid("B3E9EAE8-3027-4B3F-8DFA-37BDF4DE10AE")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Input")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Rendario.Imaging.gen.Pipeline.IPipelineBufferExtractorEvents\0\0")]
    public class PipelineBufferExtractorClass : IPipelineBufferExtractor, PipelineBufferExtractor, IPipelineBufferExtractorEvents_Event {
        /// <summary>
        /// Each DispId is the number a late-bound caller uses to invoke the method, and the
        /// returned pointer is marshaled as a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        public virtual extern IRawImage2 GetImageBuffer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        public virtual extern RawPatternAcquisitionBuffer GetPatternAcquisitionBuffer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRawPixelStreamBuffer GetPixelStreamBuffer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        public virtual extern ISpectrum GetSpectrumBuffer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ISpectrumProfile GetSpectrumProfileBuffer();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ISpectrumImage GetSpectrumImageBuffer();
        /// <summary>
        /// The DispIds run from 1 to 7 without gaps, so each getter has its own dispatch number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern ISpectrumStream GetSpectrumStreamBuffer();
    }
}
