/*
 * Wraps a COM circle pattern shape. Clone returns an IPatternShape from the native object, Load
 * and Save move its state in and out as XML strings through IXMLPersist, and ID is read-only.
 * Every call is forwarded to the native object.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternCircleEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("303A3487-54DA-48DA-ABFF-B8F60E93AA1D")]
    public class PatternCircleClass : IPatternCircle, PatternCircle, IPatternCircleEvents_Event, IPatternShape, IXMLPersist
    {
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        /// <summary>
        /// IPatternShape.Clone is bound as its own explicit extern, so calls through an
        /// IPatternShape reference use that interface's slot instead of the public Clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr), Out] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
