/*
 * Coclass that hands out the active context, lists available and active engines, and switches
 * engines on and off by name. The available list returns ColorSemEngineInfo structs holding name
 * and type, and the active list returns plain names. ActivateEngine takes a name plus an IUnknown
 * request, while DeactivateEngine takes only the name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("4731AD5C-1C72-45FE-99A4-C920EE247B29")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IColorSemManagerEvents\0\0")]
    public partial class CoColorSemManagerClass : IColorSemManager, CoColorSemManager, IColorSemManagerEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern CoColorSemContext GetActiveContext();
        
        /// <summary>
        /// Returns an array of ColorSemEngineInfo structs. Their Name field is the value that
        /// ActivateEngine and DeactivateEngine take.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern ColorSemEngineInfo[] GetAvailableEngines();
        
        /// <summary>
        /// Returns names only, as a string array marshalled by COM's default array rules.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string[] GetActiveEngines();
        
        /// <summary>
        /// The request goes in as a bare IUnknown, so any COM object is accepted at this boundary.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateEngine([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object request);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DeactivateEngine([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
    }
}
