// Stands in for IImageDataSource of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Declares an image data source driven through COM: it can be started and stopped, and a
    /// detector, a detector configuration or an image can be attached to it. Its read-only
    /// properties expose the attached detector, filters, gain, offset, LUT and state. The methods
    /// are InternalCall runtime methods with explicit DispIds; strings cross as BSTRs, and
    /// interface arguments are marshaled as COM interfaces.
    /// </summary>
    public interface IImageDataSource
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Start();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Stop();

        /// <summary>
        /// The detector is paired with a BSTR application name; IsDetectorApplicationActive and
        /// AttachDetectorConfiguration take the same kind of string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void AttachDetector([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication, [In] [MarshalAs(UnmanagedType.Interface)] IDetector Detector);

        /// <summary>
        /// Returns an int rather than a bool, so callers must test the raw value that the
        /// implementation gives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        int IsDetectorApplicationActive([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void AttachImage([In] [MarshalAs(UnmanagedType.Interface)] ImageSource Image);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void RestartFilter();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void AttachDetectorConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication, [In] [MarshalAs(UnmanagedType.Interface)] IDetectorConfiguration DetectorConfiguration);
        /// <summary>
        /// Every property from here down has only a getter; the source exposes four separate
        /// IFilter getters, and its Gain and Offset are the same ControlItemFloat type as those on
        /// IDetector.
        /// </summary>
        IDetector AttachedDetector { get; }
        enDBBeamType BeamType { get; }
        IFilter Filter { get; }
        IFilter FilterFullFrame { get; }
        IFilter FilterRealTimeMonitor { get; }
        IFilter FilterReducedArea { get; }
        Rendario.XT.Common.gen.ControlItemFloat Gain { get; }
        Rendario.XT.Common.gen.ControlItemFloat Offset { get; }
        GrabFrameAction GrabFrame { get; }
        ImageSource ImageSource { get; }
        ILUT LUT { get; }
        MixParameters MixParameters { get; }
        int ObjectID { get; }
        enDataSourceState State { get; }
    }
}
