/*
 * Declares enums that name the service's data categories and message originators, plus C# copies
 * of standard Windows COM types and constants for registering and securing an out-of-process COM
 * server. The numeric values copy the Windows headers, so they must stay exactly as written for
 * the COM runtime to accept them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace InternalServiceStuff
{
    public enum DataType
    {
        Accounts,
        Features,
        ServiceTools,
        Configuration,
        UserData,
        FeaturePolice,
        AccountManager
    }

    internal enum Originator
    {
        General,
        OperatingMode,
        FeaturePolices,
        UserAccounts,
        ServiceTools,
    }
}
namespace InternalServiceStuff
{
    #region Common COM Interop Definitions
    /// <summary>
    /// This GUID is the fixed IID of the standard COM IClassFactory, so COM calls an implementation
    /// through this vtable and the two methods must stay in this order.
    /// </summary>
    [Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    internal interface IClassFactory
    {
        /// <summary>
        /// PreserveSig keeps the raw HRESULT as the int result instead of turning failure codes
        /// into exceptions.
        /// </summary>
        [PreserveSig]
        int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        [PreserveSig]
        int LockServer(bool fLock);
    }

    internal enum REGCLS
    {
        SINGLEUSE = 0,
        MULTIPLEUSE = 1,
        MULTI_SEPARATE = 2,
        SUSPENDED = 4,
        SURROGATE = 8
    }

    internal enum RPC_C_AUTHN_LEVEL
    {
        PKT_PRIVACY = 6
    }

    [Flags]
    internal enum CLSCTX
    {
        LOCAL_SERVER = 0x4
    }

    internal enum RPC_C_IMP_LEVEL
    {
        DEFAULT = 0,
        ANONYMOUS = 1,
        IDENTIFY = 2,
        IMPERSONATE = 3,
        DELEGATE = 4
    }

    internal enum EOLE_AUTHENTICATION_CAPABILITIES
    {
        NONE = 0,
        MUTUAL_AUTH = 0x1,
        SECURE_REFS = 0x2,
        ACCESS_CONTROL = 0x4,
        APPID = 0x8,
        DYNAMIC = 0x10,
        STATIC_CLOAKING = 0x20,
        DYNAMIC_CLOAKING = 0x40,
        ANY_AUTHORITY = 0x80,
        MAKE_FULLSIC = 0x100,
        REQUIRE_FULLSIC = 0x200,
        AUTO_IMPERSONATE = 0x400,
        DEFAULT = 0x800,
        DISABLE_AAA = 0x1000,
        NO_CUSTOM_MARSHAL = 0x2000
    }

    #endregion Common COM Interop Definitions
}
