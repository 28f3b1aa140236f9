/*
 * Declares two COM-imported dual interfaces through which managed code reads and writes properties
 * held by a COM object, and IGasInjectionSystem hands out its gases as an IGases collection
 * through a read-only getter. Each accessor is reached by its DispId for late-bound calls and by
 * its declaration order for vtable calls. Reordering members or changing IDs therefore sends calls
 * to different server members. Most values cross the boundary as interface pointers of the
 * Optional types, while plain strings travel as BSTRs and the enum as its underlying value.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.Common.gen.Metadata
{
	#region Interfaces

    //
    // IGas
    //
    [ComImport()]
    [Guid("248581FC-CFAB-482A-9A96-3E89C8A2EF99")]
    public interface IGas
    {
        /// <summary>
        /// Getter and setter share one DispId; the setter's [In] marshals the interface pointer
        /// into the callee only, with nothing copied back to the caller.
        /// </summary>
        [DispId(1610743808)]
        OptionalFloat CrucibleTemperature
        {
            [DispId(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743808)]
            set;
        }

        /// <summary>
        /// Unlike the Optional-typed members, GasType is a bare string, marshaled as a BSTR for
        /// both the getter's return and the setter's parameter.
        /// </summary>
        [DispId(1610743810)]
        string GasType
        {
            [DispId(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [DispId(1610743810)]
            set;
        }
    }

    //
    // IGasInjectionSystem
    //
    [ComImport()]
    [Guid("34FD0188-8095-475E-AEBD-4CCB4E576CBD")]
    public interface IGasInjectionSystem
    {
        /// <summary>
        /// DispIds here rise by two from one property to the next, as in IGas; the values have to
        /// match the server's type information, since late-bound calls are dispatched by them
        /// alone.
        /// </summary>
        [DispId(1610743808)]
        OptionalInt PortNumber
        {
            [DispId(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743808)]
            set;
        }

        [DispId(1610743810)]
        OptionalString PortName
        {
            [DispId(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743810)]
            set;
        }

        [DispId(1610743812)]
        OptionalBool HeaterOn
        {
            [DispId(1610743812)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743812)]
            set;
        }

        [DispId(1610743814)]
        OptionalBool GasFlowOn
        {
            [DispId(1610743814)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743814)]
            set;
        }

        /// <summary>
        /// The enum carries no MarshalAs, so default marshaling passes it as its underlying integer
        /// value rather than as an interface pointer.
        /// </summary>
        [DispId(1610743816)]
        GasInjectionSystem_NeedleState NeedleState
        {
            [DispId(1610743816)]
            get;
            [param: System.Runtime.InteropServices.In]
            [DispId(1610743816)]
            set;
        }

        [DispId(1610743818)]
        OptionalFloat NeedleTemperature
        {
            [DispId(1610743818)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743818)]
            set;
        }

        /// <summary>
        /// Gases declares only a getter, so callers cannot replace the collection through this
        /// interface; they receive an IGases pointer and work through it.
        /// </summary>
        [DispId(1610743820)]
        IGases Gases
        {
            [DispId(1610743820)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

	#endregion // Interfaces
}
