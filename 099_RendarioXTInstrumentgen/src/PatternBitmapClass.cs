/*
 * Wraps a COM bitmap pattern shape. Clone returns an IPatternShape from the native side, Load and
 * Save pass the shape's state in and out as an XML string, and ID is a read-only int. The same
 * object is reached through several interfaces, and this class sets no FCanCreate flag.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternBitmapEvents\0\0"), Guid("86D23614-678F-4134-95D6-0D8DBA8E0FC5")]
    public class PatternBitmapClass : IPatternBitmap, PatternBitmap, IPatternBitmapEvents_Event, IPatternShape, IPatternRectangleBase, IXMLPersist
    {
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        /// <summary>
        /// Both IPatternShape and IPatternRectangleBase declare Clone, so each gets its own
        /// explicit extern binding. A call through either interface reference reaches that
        /// interface's slot, not the public method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternRectangleBase.Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);
        /// <summary>
        /// The XML comes back as an out BSTR. The marshaler copies it into a managed string and
        /// frees the native string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([Out, MarshalAs(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
