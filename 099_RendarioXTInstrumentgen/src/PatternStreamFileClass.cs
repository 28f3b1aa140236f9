/*
 * Wraps a COM stream-file pattern that is also an IPatternShape and an XML persister; each member
 * is an extern stub the runtime forwards to the COM object, and events come through
 * IPatternStreamFileEvents.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("8BC04DD0-0C23-43FE-A8F0-3D1CE5634B2B")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternStreamFileEvents\0\0")]
    public class PatternStreamFileClass : IPatternStreamFile, PatternStreamFile, IPatternStreamFileEvents_Event, IPatternShape, Rendario.XT.Common.gen.IXMLPersist
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();

        /// <summary>
        /// Load has no return value; a failure HRESULT from the COM side surfaces as an exception
        /// from the interop call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string xmlString);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAsAttribute(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
