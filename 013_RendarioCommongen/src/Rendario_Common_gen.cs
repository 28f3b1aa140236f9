/*
 * Declares COM interop contracts for an optional float rectangle and a read/write integer
 * width-and-height pair, plus metadata enums for detector shutter, custom property data type and
 * gas injection needle states. The interfaces carry no logic: the runtime forwards each property
 * call to the underlying COM object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.Common.gen
{

    /// <summary>
    /// COM interface; the GUID must match the type library's interface.
    /// </summary>
    [ComImport()]
    [DefaultMember("Value")]
    [Guid("b24e3aa4-4d85-4971-9811-96921b46c577")]
    public interface IOptionalRectangleFloat
    {
        /// <summary>
        /// Only a getter is declared, so presence cannot be set through this interface.
        /// </summary>
        [DispId(1610743808)]
        bool HasValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743808)]
            get;
        }
    
        /// <summary>
        /// Dispatch ID 0 is the COM default-value ID, matching DefaultMember("Value"), so
        /// late-bound callers reading the object itself get this property.
        /// </summary>
        [DispId(0)]
        RectangleFloat Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }

    /// <summary>
    /// Member order fixes the vtable slots the runtime calls, so reordering width and height would
    /// route calls to the wrong slot.
    /// </summary>
    [ComImport()]
    [Guid("0c0c290f-e05c-49d1-bf0c-fdb2c033baa6")]
    public interface ISize2DInt
    {
        [DispId(1)]
        int width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        int height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
    }
}

#pragma warning disable 1591

namespace Rendario.Common.gen.Metadata
{
   
    /// <summary>
    /// Values start at 1, so default(AnalyticalDetector_ShutterState), which is 0, matches no named
    /// member.
    /// </summary>
    public enum AnalyticalDetector_ShutterState
    {
            
        AnalyticalDetector_ShutterState_Unknown = 1,
            
        AnalyticalDetector_ShutterState_Opening = 2,
            
        AnalyticalDetector_ShutterState_Closing = 3,
            
        AnalyticalDetector_ShutterState_Opened = 4,
            
        AnalyticalDetector_ShutterState_Closed = 5,
    }
    
    /// <summary>
    /// Every value is set explicitly, so reordering members keeps the numbers stable; 0 again has
    /// no name.
    /// </summary>
    public enum CustomProperty_RawDatatype
    {
            
        CustomProperty_RawDatatype_Int = 1,
            
        CustomProperty_RawDatatype_Double = 2,
            
        CustomProperty_RawDatatype_DateTime = 3,
            
        CustomProperty_RawDatatype_String = 4,
            
        CustomProperty_RawDatatype_Bool = 5,
    }
    
    /// <summary>
    /// Unknown is 9 here but 1 in the shutter enum, so code must not assume that equally named
    /// states share a value.
    /// </summary>
    public enum GasInjectionSystem_NeedleState
    {
            
        GasInjectionSystem_NeedleState_Offline = 1,
            
        GasInjectionSystem_NeedleState_Inserted = 2,
            
        GasInjectionSystem_NeedleState_Retracted = 3,
            
        GasInjectionSystem_NeedleState_Inserting = 4,
            
        GasInjectionSystem_NeedleState_Retracting = 5,
            
        GasInjectionSystem_NeedleState_Error = 6,
            
        GasInjectionSystem_NeedleState_MaskOnline = 7,
            
        GasInjectionSystem_NeedleState_Venting = 8,
            
        GasInjectionSystem_NeedleState_Unknown = 9,
    }
}
