/*
 * Wraps a COM regular cross-section pattern that answers to the same shape, rectangle-base and XML
 * persistence interfaces as the rectangle pattern, with each call forwarded by the runtime to the
 * COM object.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("B4732ED1-0A91-462E-9832-579F9F728186")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternRegularCrossSectionEvents\0\0")]
    public class PatternRegularCrossSectionClass : IPatternRegularCrossSection, PatternRegularCrossSection, IPatternRegularCrossSectionEvents_Event, IPatternShape, IPatternRectangleBase, Rendario.XT.Common.gen.IXMLPersist
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();

        /// <summary>
        /// Used when the object is held as IPatternRectangleBase; it and the IPatternShape slot
        /// above are distinct from the public Clone.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern IPatternShape IPatternRectangleBase.Clone();

        /// <summary>
        /// Load takes the shape description as one XML string marshaled as a BSTR, and Save returns
        /// its XML through an out parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string xmlString);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAsAttribute(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
