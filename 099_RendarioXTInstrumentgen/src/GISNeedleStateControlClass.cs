/*
 * Binds a COM control item for a GIS needle state to a CLR class. The same COM object answers the
 * typed needle interface, the generic IControlItem contract and _IGISNeedleStateControlTest. One
 * instance can therefore be handed to code written against any of them. Every method is forwarded
 * by the runtime to the COM object, and changes are reported through the events interface named on
 * the class.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IGISNeedleStateControlEvents\0\0")]
    [Guid("06529DCE-51AC-42A9-8F29-DCC1A34CBA1E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class GISNeedleStateControlClass : IGISNeedleStateControl, GISNeedleStateControl, IGISNeedleStateControlEvents_Event, IControlItem, _IGISNeedleStateControlTest
    {
        /// <summary>
        /// CallType can be omitted and then passes the enum value 0; DispId 1 fixes the dispatch
        /// number late-bound callers use.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetTargetValue([In] enGISNeedleState State, [In] enCallType CallType = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides object.GetType: on a GISNeedleStateControlClass reference this returns an
        /// enControlItemType from COM, while the same call through an object reference returns the
        /// CLR System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern enControlItemType GetType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsControllable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsChanging();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsAbortable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetMaximumNumberOfEvents();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetMaximumNumberOfEvents([In] int NumberOfEventsPerSecond);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double GetExpectedChangeTime();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double GetTimeOutTime();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Abort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetValue([In] enGISNeedleState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StateName([In] enGISNeedleState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetStateByName([In][MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Takes one state and one flag per call, so each enGISNeedleState value is allowed or
        /// disallowed separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetStateAllowed([In] enGISNeedleState State, [In] bool Allowed);
        public virtual extern enGISNeedleState Value { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Explicit implementation of the interface's IsControllable property, reachable only
        /// through an IGISNeedleStateControl reference. It is a separate member from the public
        /// IsControllable() method, which is how a property and a method of the same name coexist
        /// on the class.
        /// </summary>
        extern bool IGISNeedleStateControl.IsControllable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
