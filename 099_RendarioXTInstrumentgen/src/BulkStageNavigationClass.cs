/*
 * Wraps a native navigation object as a COM coclass. Every call is forwarded through InternalCall,
 * and a failing call surfaces as an exception. Several methods take a NavigationViewType, so the
 * caller picks the view for each call. Two sample names travel as BSTR strings. Events arrive
 * through the interface named in ComSourceInterfaces, and BulkStageNavigationEvents holds their
 * fixed identifiers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("BB2D691E-1290-482A-84ED-C6055848487B")]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IBulkStageNavigationEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class BulkStageNavigationClass : IBulkStageNavigation, BulkStageNavigation, IBulkStageNavigationEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern LinkingZtoWorkingDistanceState GetLinkingState();
        
        /// <summary>
        /// The view is passed in-only, and GetLinkingState reports the resulting state as a
        /// LinkingZtoWorkingDistanceState value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LinkZToWorkingDistance([InAttribute()] NavigationViewType forView);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool GetLinkingAllowed();
        
        /// <summary>
        /// The parameters struct goes by reference but is marked in-only. The two names go as
        /// BSTRs. BulkStageConvertPositionParameters bundles the same three inputs into one struct.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern Coordinates ConvertPositionToCoordinates([InAttribute()] ref ConvertPositionParameters @params, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string fromSample, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ToSample);
        
        /// <summary>
        /// All three inputs go in by value, and the double is the only output. The same position
        /// gives different results when the CoordinateSystemType or the view changes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double GetEucentricDistance([InAttribute()] Coordinates onPosition, [InAttribute()] CoordinateSystemType System, [InAttribute()] NavigationViewType forView);
        
        /// <summary>
        /// The caller supplies its current working distance as a double together with the view. The
        /// method returns nothing, so any failure shows only as an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GoToCoincidencePoint([InAttribute()] double currentWD, [InAttribute()] NavigationViewType forView);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Unlink();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern StageDescriptionType GetStageDetails();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AcknowledgeTouchAlarm();
    }
}
