// Stands in for IImageSimulator3 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Repeats the four buffer members of IImageSimulator2 (get and set by channel and scan
    /// connection index, get and set by ImageDataSource) under a different run of DispIds. Late
    /// binding resolves members by these ids, so each one must stay as declared here and must not
    /// be copied from the sibling interface.
    /// </summary>
    public interface IImageSimulator3
    {
        /// <summary>
        /// Marshalled back as an interface pointer; nAcquisitionChannel selects the channel and
        /// nScanConnectionIndex the scan connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.Imaging.gen.IRawImage2 GetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex);

        /// <summary>
        /// Uses the same key pair as GetImageBuffer above, with the replacement image passed in as
        /// a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        void SetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);

        /// <summary>
        /// Looks the buffer up by ImageDataSource object rather than by index numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.Imaging.gen.IRawImage2 GetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource);

        /// <summary>
        /// Pairs with GetImageDataSourceBuffer and takes the same ImageDataSource key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        void SetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);
    }
}
