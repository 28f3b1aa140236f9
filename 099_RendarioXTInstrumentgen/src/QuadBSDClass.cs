/*
 * Wraps a COM quad segmented detector that answers to detector, segmented-detector and quad
 * interfaces. Every member is forwarded to the COM object, so no settings or segment state are
 * kept here. Segments A to D are read as Segment interface pointers, and channel and segment
 * settings go in as int arrays.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("941FBF5B-CA08-44E9-81E8-F897CDCE9FBD")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IDetectorEvents\0\0")]
    public class QuadBSDClass : IQuadBSD, QuadBSD, IDetectorEvents_Event, IQuadBSD2, ISegmentedDetector, ISegmentedDetector2, IDetector
    {
        /// <summary>
        /// SizeConst=6 describes the array length; pass an array of 6
        /// channel values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        public virtual extern void SetChannelsSettings([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=6)] int[] ChannelCombination);

        /// <summary>
        /// These explicit getters serve callers holding IQuadBSD2 and are separate slots from the
        /// public A to D properties below; IQuadBSD2 spells its second segment b in lower case.
        /// </summary>
        extern Segment IQuadBSD2.A
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        extern Segment IQuadBSD2.b
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        extern Segment IQuadBSD2.C
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        extern Segment IQuadBSD2.D
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike SetChannelsSettings, no fixed size is declared; the array goes with the default
        /// COM array marshaling, a SAFEARRAY that carries its own length.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetSegmentsSettings([In()] int[] SegmentsSetting);

        /// <summary>
        /// Begin, Commit and Rollback take no arguments and return nothing, so which settings fall
        /// between them is tracked by the COM object, not by this class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void BeginSegmentTransaction();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CommitSegmentTransaction();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RollbackSegmentTransaction();
        /// <summary>
        /// Gain and Offset return ControlItemFloat objects rather than plain numbers, so a value is
        /// reached through the returned object.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSelectable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern enDetectorType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// These public getters are what a class-typed reference sees; B is upper case here, while
        /// the IQuadBSD2 slot is b.
        /// </summary>
        public virtual extern Segment B { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Segment A { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Segment C { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Segment D { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
