/*
 * Exposes a COM pattern polygon to managed code. Every member is an extern stub that the runtime
 * forwards to the COM object, so the class holds no state of its own. Shapes are copied through
 * Clone and turned to and from an XML string through Load and Save.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("8D409946-E2BB-44E9-BA41-BB0EFCB9CA64")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternPolygonEvents\0\0")]
    public class PatternPolygonClass : IPatternPolygon, PatternPolygon, IPatternPolygonEvents_Event, IPatternShape, Rendario.XT.Common.gen.IXMLPersist
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();

        /// <summary>
        /// Reached only through an IPatternShape reference; it is a separate extern slot from the
        /// public Clone above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string xmlString);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAsAttribute(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
