// Stands in for IBulkStageNavigation of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Declares bulk stage navigation calls as a COM interface. Every member is marked
    /// InternalCall, so none has a managed body. Linking comes as a set of calls: a state query, a
    /// permission query, a link call that takes a NavigationViewType, and a parameterless Unlink.
    /// </summary>
    public interface IBulkStageNavigation
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        LinkingZtoWorkingDistanceState GetLinkingState();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LinkZToWorkingDistance([InAttribute()] NavigationViewType forView);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetLinkingAllowed();

        /// <summary>
        /// Both sample names are passed as COM BSTRs. ToSample has the same name and type as the
        /// string property on IBulkStageMoveStrategy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        Coordinates ConvertPositionToCoordinates([InAttribute()] ref ConvertPositionParameters @params, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string fromSample, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ToSample);

        /// <summary>
        /// Takes a position, the coordinate system that position is expressed in, and the view to
        /// measure for.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetEucentricDistance([InAttribute()] Coordinates onPosition, [InAttribute()] CoordinateSystemType System, [InAttribute()] NavigationViewType forView);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GoToCoincidencePoint([InAttribute()] double currentWD, [InAttribute()] NavigationViewType forView);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Unlink();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        StageDescriptionType GetStageDetails();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AcknowledgeTouchAlarm();
    }
}
