/*
 * Declares COM-imported dual interfaces for metadata held by COM objects: ICore carries
 * identification, checksum, file and application fields, ICustomProperties and IDetectors are
 * enumerable collections, ICustomProperty is one name/value entry, and IEnergyFilter holds filter
 * settings. Callers walk the collections with foreach through a _NewEnum enumerator that the
 * framework's custom marshaler wraps. ICustomProperties.Set and Find and the IDetectors Add
 * methods return further interface pointers. Strings cross as BSTRs, the custom property value as
 * a VARIANT, and the Optional types as interface pointers. Member order and DispIds must stay as
 * they are, because vtable and late-bound calls depend on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Rendario.Common.gen.Metadata
{
    #region Interfaces

    //
    // ICore
    //
    [ComImport()]
    [Guid("DF8B887C-6234-4C2E-99C8-C990E577ACF9")]
    public interface ICore
    {
        /// <summary>
        /// Both version strings are plain BSTRs rather than Optional wrappers; getter and setter
        /// share the property's DispId, and the next property's ID is two higher.
        /// </summary>
        [DispId(1610743808)]
        string MetadataDefinitionVersion
        {
            [DispId(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [DispId(1610743808)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [DispId(1610743810)]
        string MetadataSchemaVersion
        {
            [DispId(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [DispId(1610743810)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// System.Guid has no MarshalAs, so it is passed by value as the 16-byte COM GUID
        /// structure, unlike ParentGuid below, which arrives as an OptionalGuid interface pointer.
        /// </summary>
        [DispId(1610743812)]
        Guid Guid
        {
            [DispId(1610743812)]
            get;
            [param: System.Runtime.InteropServices.In]
            [DispId(1610743812)]
            set;
        }

        [DispId(1610743814)]
        OptionalGuid ParentGuid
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
        /// Both checksums are declared as OptionalString interface pointers; nothing in this
        /// interface computes them, so their values are whatever has been set on the COM object.
        /// </summary>
        [DispId(1610743816)]
        OptionalString Md5Checksum
        {
            [DispId(1610743816)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743816)]
            set;
        }

        [DispId(1610743818)]
        OptionalString PrivateChecksum
        {
            [DispId(1610743818)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743818)]
            set;
        }

        [DispId(1610743820)]
        OptionalString FileName
        {
            [DispId(1610743820)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743820)]
            set;
        }

        /// <summary>
        /// FileDatetime uses OptionalDate, marshaled as an interface pointer like the other
        /// Optional members, rather than as a DateTime or a COM DATE value.
        /// </summary>
        [DispId(1610743822)]
        OptionalDate FileDatetime
        {
            [DispId(1610743822)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743822)]
            set;
        }

        /// <summary>
        /// UserId, Comment and the application fields follow the same OptionalString pattern, with
        /// the getter's MarshalAs on its return value and the setter's on its parameter.
        /// </summary>
        [DispId(1610743824)]
        OptionalString UserId
        {
            [DispId(1610743824)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743824)]
            set;
        }

        [DispId(1610743826)]
        OptionalString Comment
        {
            [DispId(1610743826)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743826)]
            set;
        }

        /// <summary>
        /// The three Application members take consecutive DispId pairs; inserting a member between
        /// them would shift the vtable slots of every later accessor.
        /// </summary>
        [DispId(1610743828)]
        OptionalString ApplicationSoftware
        {
            [DispId(1610743828)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743828)]
            set;
        }

        [DispId(1610743830)]
        OptionalString ApplicationSoftwareVersion
        {
            [DispId(1610743830)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743830)]
            set;
        }

        [DispId(1610743832)]
        OptionalString ApplicationComputerName
        {
            [DispId(1610743832)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743832)]
            set;
        }
    }

    //
    // ICustomProperties
    //
    [ComImport()]
    [Guid("F659399B-65DC-4A03-BD64-461F214ECBD9")]
    [DefaultMember("Item")]
    public interface ICustomProperties: IEnumerable
    {
        /// <summary>
        /// Count has no setter, so callers cannot change it through this interface.
        /// </summary>
        [DispId(1610743808)]
        int Count
        {
            [DispId(1610743808)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard COM DISPID_NEWENUM; EnumeratorToEnumVariantMarshaler wraps the
        /// server's IEnumVARIANT as a .NET IEnumerator, and the new modifier hides
        /// IEnumerable.GetEnumerator, so foreach over this interface goes through this COM member.
        /// </summary>
        [DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Set passes the name as a BSTR and the value as a VARIANT (UnmanagedType.Struct on
        /// object), so a boxed number, string or date can be handed over, and an ICustomProperty
        /// interface pointer comes back.
        /// </summary>
        [DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICustomProperty Set([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);

        /// <summary>
        /// Find takes only the name as a BSTR and returns an ICustomProperty pointer; what comes
        /// back when no property of that name exists depends on the COM object.
        /// </summary>
        [DispId(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICustomProperty Find([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }

    //
    // ICustomProperty
    //
    [ComImport()]
    [Guid("FC124519-AF55-4AEB-A4B9-8C33EDF36909")]
    public interface ICustomProperty
    {
        /// <summary>
        /// Name has only a getter, so through this interface only Value, Type and RawDatatype can
        /// be reassigned.
        /// </summary>
        [DispId(1610743808)]
        string Name
        {
            [DispId(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Value is marshaled as a VARIANT both ways: a boxed int, double, string or DateTime
        /// becomes the matching VARIANT type, and the getter returns the VARIANT's content boxed as
        /// object.
        /// </summary>
        [DispId(1610743809)]
        object Value
        {
            [DispId(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [DispId(1610743809)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Type is an OptionalString interface pointer, kept apart from RawDatatype below, which is
        /// an enum.
        /// </summary>
        [DispId(1610743811)]
        OptionalString Type
        {
            [DispId(1610743811)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743811)]
            set;
        }

        /// <summary>
        /// RawDatatype is an enum without MarshalAs, passed as its underlying integer; the setter
        /// lacks [In], which by-value parameters get by default anyway.
        /// </summary>
        [DispId(1610743813)]
        CustomProperty_RawDatatype RawDatatype
        {
            [DispId(1610743813)]
            get;
            [DispId(1610743813)]
            set;
        }
    }

    //
    // IDetectors
    //
    [ComImport()]
    [Guid("A24122D5-DE3C-459D-9DCA-60456B80BBEB")]
    [DefaultMember("Item")]
    public interface IDetectors: IEnumerable
    {
        /// <summary>
        /// Same _NewEnum pattern as in ICustomProperties: DispId -4 plus the custom marshaler lets
        /// foreach enumerate the detectors as runtime-callable wrappers.
        /// </summary>
        [DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Each Add method takes no arguments and returns a pointer typed to one detector
        /// interface, so callers get the specific type without a cast.
        /// </summary>
        [DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IScanningDetector AddScanningDetector();

        [DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnalyticalDetector AddAnalyticalDetector();

        [DispId(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IImagingDetector AddImagingDetector();
    }

    //
    // IEnergyFilter
    //
    [ComImport()]
    [Guid("B756BF2B-0B80-44FA-95DE-8D5325097684")]
    public interface IEnergyFilter
    {
        /// <summary>
        /// All IEnergyFilter members except EntranceApertureType are Optional interface pointers
        /// for floats and one bool; the interface declares no units, so callers and the COM object
        /// have to agree on them.
        /// </summary>
        [DispId(1610743808)]
        OptionalFloat AccelerationVoltageOffset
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
        OptionalFloat DriftTubeVoltage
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
        OptionalFloat EnergyShift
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
        OptionalFloat EnergySelectionSlitWidth
        {
            [DispId(1610743814)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743814)]
            set;
        }

        [DispId(1610743816)]
        OptionalBool EnergySelectionSlitInserted
        {
            [DispId(1610743816)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1610743816)]
            set;
        }

        [DispId(1610743818)]
        OptionalFloat EntranceApertureDiameter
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
        /// EntranceApertureType is a plain BSTR string, paired by name with
        /// EntranceApertureDiameter but not wrapped in an Optional type.
        /// </summary>
        [DispId(1610743820)]
        string EntranceApertureType
        {
            [DispId(1610743820)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [DispId(1610743820)]
            set;
        }
    }

    #endregion // Interfaces
}
