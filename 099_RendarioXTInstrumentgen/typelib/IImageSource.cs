// Stands in for IImageSource of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IImageSource
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PersistableImage GetImageCopy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.XT.Imaging.gen.IImagePipeline GetFilter([In] Rendario.XT.Imaging.gen.ImagePipelineComponent_Type FilterType);
        Rendario.XT.Imaging.gen.CompositeImage Image { get; }
        Memento Memento { get; }
    }
}
