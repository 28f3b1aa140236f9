using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;

namespace InternalServiceStuff
{
    /// <summary>
    /// P/Invoke declarations for the COM runtime calls the service uses to host its class objects
    /// as an out-of-process server.
    /// </summary>
    class COMNative
    {
        public const string GuidIClassFactory = "00000001-0000-0000-C000-000000000046";
        public const string GuidIUnknown = "00000000-0000-0000-C000-000000000046";

        /// <summary>
        /// HRESULTs are declared as int, so the high-bit failure codes need unchecked casts to fit;
        /// callers compare results against 0, meaning S_OK.
        /// </summary>
        public const int CLASS_E_NOAGGREGATION = unchecked((int)0x80040110);
        public const int E_NOINTERFACE = unchecked((int)0x80004002);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int S_OK = 0;


        /// <summary>
        /// CoInitializeSecurity can be called at most once per process and must run before any
        /// interface is marshalled, so it belongs at service construction.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern int CoInitializeSecurity(
            IntPtr securityDescriptor,    // Points to security descriptor 
            int cAuthSvc,                 // Count of entries in asAuthSvc
            IntPtr asAuthSvc,             // Array of names to register 
            IntPtr pReserved1,            // Reserved for future use
            RPC_C_AUTHN_LEVEL level,      // The default authentication level for proxies
            RPC_C_IMP_LEVEL impers,       // The default impersonation level for proxies
            IntPtr pAuthList,             // Used only in DCOM not yet supported
            EOLE_AUTHENTICATION_CAPABILITIES dwCapabilities,  // Additional client and/or server - side capabilities. 
            IntPtr pReserved3);           // This should always be NULL


        /// <summary>
        /// The returned cookie identifies the registration and is the only handle
        /// CoRevokeClassObject accepts later.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern int CoRegisterClassObject(
            ref Guid rclsid,
            [MarshalAs(UnmanagedType.Interface)] IClassFactory pUnk,
            CLSCTX dwClsContext,
            REGCLS flags,
            out int lpdwRegister);

        //
        // Summary:
        //     Removes a class object from the class registry.
        [DllImport("ole32.dll")]
        public static extern uint CoRevokeClassObject(int dwRegister);

        /// <summary>
        /// Releases class objects registered with REGCLS.SUSPENDED so clients can reach all of them
        /// at the same moment.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern int CoResumeClassObjects();

    }//end COMNative class
}//end namespace
