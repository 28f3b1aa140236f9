/*
 * Wraps the most general COM pattern shape, with only Clone and a read-only ID; events are raised
 * through IPatternShapeEvents and every call is forwarded to the COM object.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("CCCDE144-4A76-4EFA-8ABE-4B53D13C38F8")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPatternShapeEvents\0\0")]
    public class PatternShapeClass : IPatternShape, PatternShape, IPatternShapeEvents_Event
    {
        /// <summary>
        /// The result is typed as IPatternShape, so reaching members of a more specific interface
        /// needs a cast.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
