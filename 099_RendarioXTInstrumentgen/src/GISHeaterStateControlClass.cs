/*
 * Binds a COM control item for a GIS heater state to a CLR class. The same COM object answers
 * three interfaces: the typed heater interface, the generic IControlItem contract and
 * _IGISHeaterStateControlTest. One instance can therefore be handed to code written against any of
 * them. Every method is forwarded by the runtime to the COM object, and changes are reported
 * through the events interface named on the class.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IGISHeaterStateControlEvents\0\0")]
    [Guid("6C972303-881D-41D5-964F-E7D4F83B08E0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GISHeaterStateControlClass : IGISHeaterStateControl, GISHeaterStateControl, IGISHeaterStateControlEvents_Event, IControlItem, _IGISHeaterStateControlTest
    {
        /// <summary>
        /// CallType can be omitted and then passes the enum value 0; DispId 1 fixes the dispatch
        /// number late-bound callers use.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetTargetValue([In] enGISHeaterState State, [In] enCallType CallType = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides object.GetType: on a GISHeaterStateControlClass reference this returns an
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
        public virtual extern void SetValue([In] enGISHeaterState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StateName([In] enGISHeaterState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetStateByName([In][MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Takes one state and one flag per call, so each enGISHeaterState value is allowed or
        /// disallowed separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetStateAllowed([In] enGISHeaterState State, [In] bool Allowed);
        /// <summary>
        /// Read-only here; a new state goes in through SetTargetValue, SetValue or SetStateByName.
        /// </summary>
        public virtual extern enGISHeaterState Value { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
