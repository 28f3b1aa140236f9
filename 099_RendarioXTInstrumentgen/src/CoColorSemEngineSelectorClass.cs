/*
 * Coclass that attaches at most one engine by name and reports it. GetAttachedEngine returns the
 * name as a BSTR and IsEngineAttached reports whether any engine is attached, so callers can check
 * before detaching. Changes are signalled through the event interface in ComSourceInterfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("C8ED691F-1964-4627-A9D8-45B22A9E2A70")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IColorSemEngineSelectorEvents\0\0")]
    public partial class CoColorSemEngineSelectorClass : IColorSemEngineSelector, CoColorSemEngineSelector, IColorSemEngineSelectorEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetAttachedEngine();
        
        /// <summary>
        /// The name goes in as a BSTR. Names listed by CoColorSemManagerClass.GetActiveEngines are
        /// candidates.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AttachEngine([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DetachEngine();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEngineAttached();
    }
}
