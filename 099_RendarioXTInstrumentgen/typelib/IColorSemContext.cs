// Stands in for IColorSemContext of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Defines a context that hands out named engines, reports whether it is valid, and saves
    /// either itself or a single engine to disk. Every member is InternalCall, and strings are
    /// passed as BSTRs.
    /// </summary>
    public interface IColorSemContext
    {
        /// <summary>
        /// The engine comes back as a bare IUnknown object, so the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        object GetEngine([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsValid();

        /// <summary>
        /// The promise argument is also an untyped IUnknown object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SaveToDisk([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object promise);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SaveEngineToDisk([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string engineName);
    }
}
