/*
 * Wraps a COM navigation object for a fluorescence microscope as a CLR class with a fixed CLSID,
 * whose methods the runtime forwards to the COM interface, plus enums for its reported state and
 * its event identifiers. Callers read state and position, request moves or a stop, and read three
 * sets of position limits through paired out parameters. Changes of state and of the physical and
 * logical limits are reported through the events interface named on the class, with identifiers 0,
 * 1 and 2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Implicit values: Unknown 0, Moving 1, Idle 2, Error 3; the order must match the integers the
    /// COM side reports.
    /// </summary>
    public enum FluorescenceMicroscopeNavigationState
    {
        FluorescenceMicroscopeNavigationState_Unknown,
        FluorescenceMicroscopeNavigationState_Moving,
        FluorescenceMicroscopeNavigationState_Idle,
        FluorescenceMicroscopeNavigationState_Error
    }

    public enum FluorescenceMicroscopeNavigationEvents
    {
        event_FluorescenceMicroscopeNavigation_StateChanged = 0x0,
        event_FluorescenceMicroscopeNavigation_PositionLimitsPhysicalChanged = 0x1,
        event_FluorescenceMicroscopeNavigation_PositionLimitsLogicalChanged = 0x2,
    }

    /// <summary>
    /// ComSourceInterfaces names the events interface in a list ended by a double null, which backs
    /// the .NET events exposed through the _Event interface the class implements.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IFluorescenceMicroscopeNavigationEvents\0\0")]
    [Guid("A150C10D-235B-43DB-970D-6B0B81C6EB0A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FluorescenceMicroscopeNavigationClass : IFluorescenceMicroscopeNavigation, FluorescenceMicroscopeNavigation, IFluorescenceMicroscopeNavigationEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern FluorescenceMicroscopeNavigationState GetState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double GetCurrentPosition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MoveToPosition([In] double Position);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MoveToPositionInFullRange([In] double Position);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Stop();
        /// <summary>
        /// Minimum and maximum come back together from one call, so a caller gets a matching pair
        /// rather than two separately read values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetPositionLimits(out double minimumPosition, out double maximumPosition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetPositionLimitsPhysical(out double minimumPosition, out double maximumPosition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetPositionLimitsLogical(out double minimumPosition, out double maximumPosition);
    }

}
