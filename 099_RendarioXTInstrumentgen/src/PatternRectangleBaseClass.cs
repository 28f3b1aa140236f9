/*
 * Wraps a COM rectangle-base pattern shape whose only members are Clone and a read-only ID, both
 * forwarded by the runtime to the COM object; events come through the IPatternShapeEvents source
 * interface.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("C6DA6174-98BA-4B8F-A241-8045B89DF268")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternShapeEvents\0\0")]
    public class PatternRectangleBaseClass : IPatternRectangleBase, PatternRectangleBase, IPatternShapeEvents_Event
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        /// <summary>
        /// Getter only, so ID cannot be set from managed code.
        /// </summary>
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
