/*
 * Wraps a COM pattern rectangle that also serves as IPatternShape, IPatternRectangleBase and an
 * XML persister; every member is an extern stub forwarded to the COM object, so no state lives
 * here.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("0567B1F7-2F20-437A-9A70-DBF98C4CE2EE")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternRectangleEvents\0\0")]
    public class PatternRectangleClass : IPatternRectangle, PatternRectangle, IPatternRectangleEvents_Event, IPatternShape, IPatternRectangleBase, Rendario.XT.Common.gen.IXMLPersist
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();

        /// <summary>
        /// Clone has three slots: the public one for class references, and this one and the next
        /// for calls made through IPatternShape or IPatternRectangleBase. Changing one signature
        /// does not change the others.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternRectangleBase.Clone();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string xmlString);

        /// <summary>
        /// The XML text comes back through the out parameter, not as a return value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAsAttribute(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
