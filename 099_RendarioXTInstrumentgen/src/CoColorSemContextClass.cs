/*
 * Coclass for a context that hands out named engines and saves itself or one engine to disk.
 * Engines are returned as IUnknown objects, so callers must cast to the interface they need. Names
 * and paths go in as BSTRs. IsValid lets a caller check the context before using it, and change
 * notifications come through the event interface named in ComSourceInterfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("7EE489FC-11A7-4E00-AD6E-786A6F3F777B")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IColorSemContextEvents\0\0")]
    public partial class CoColorSemContextClass : IColorSemContext, CoColorSemContext, IColorSemContextEvents_Event {
        
        /// <summary>
        /// The return is marshalled as a bare IUnknown, so the result must be cast or queried
        /// before use.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object GetEngine([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsValid();
        
        /// <summary>
        /// The promise argument goes in as IUnknown, so any COM object can be passed. The method
        /// itself returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToDisk([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object promise);
        
        /// <summary>
        /// Saves the engine named in the second BSTR to the path given in the first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SaveEngineToDisk([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string engineName);
    }
}
