/*
 * Exposes account sign-in over COM: a caller passes a name and password, and if UserAccounts
 * accepts them it gets back an access object bound to that name and to the shared UserAccounts
 * store. Otherwise it gets null. The class factory always returns the single accessor instance
 * held by COMService, but only after the service's started event has been signalled, so activation
 * requests block until startup finishes. Register and Unregister run at COM registration time to
 * add or remove the local-service registration for the class type.
 */
using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Permissions;
using BCrypt;

#pragma warning disable 1522
namespace Rendario.AccountManagerService
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid(UserAccountManagerAccessor.ClassId)]
    [ComVisible(true)]
    public class UserAccountManagerAccessor : IUserAccountManagerAccessor
    {
        Logger logger;
        UserAccounts userAccounts;

        public const string ClassId = "280BDB95-5020-44D3-B099-FA9098529D16";

        /// <summary>
        /// The constructor is internal, so COM clients cannot build the accessor themselves; they
        /// reach it only through the class factory below.
        /// </summary>
        internal UserAccountManagerAccessor(Logger _logger, UserAccounts _userAccounts)
        {
            logger = _logger;
            userAccounts = _userAccounts;
        }

        /// <summary>
        /// A failed check returns null rather than throwing, so callers must test the result before
        /// using it.
        /// </summary>
        public IUserAccountManagerUserAccess GetUserAccess(string accountName, string password)
        {
            if (userAccounts.CheckCredentials(accountName, password))
            {
                UserAccountManagerUserAccess userAccountManagerUserAccess = new UserAccountManagerUserAccess(accountName, userAccounts);
                return userAccountManagerUserAccess;
            }
            else
            {
                return null;
            }
        }

        public IUserAccountsManagerSupervisorAccess GetSupervisorAccess(string supervisorName, string supervisorPassword)
        {
            // Only the name "supervisor" in any letter case reaches the credential check. For
            // example, "SUPERVISOR" passes this test, while "admin" returns null even with a
            // correct password; a null name throws here.
            if (supervisorName.ToLower() == "supervisor")
            {
                if (userAccounts.CheckCredentials(supervisorName, supervisorPassword))
                {
                    UserAccountsManagerSupervisorAccess userAccountsManagerSupervisorAccess = new UserAccountsManagerSupervisorAccess(supervisorName, userAccounts);
                    return userAccountsManagerSupervisorAccess;
                }
            }
            return null;

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            try
            {
                COMHelper.RegasmRegisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"), "CyviNia");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The message goes to the console and the exception is rethrown, so the
                // registration step fails instead of finishing silently.
                throw ex;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction]
        public static void Unregister(Type t)
        {
            try
            {
                COMHelper.RegasmUnregisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }
    }

#pragma warning restore 1522

    internal class UserAccountManagerAccessorClassFactory : IClassFactory
    {
        private const int CLASS_E_NOAGGREGATION = -2147221232;
        private const int E_NOINTERFACE = -2147467262;
        private const string IUnknown_IID = "00000000-0000-0000-C000-000000000046";

        public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            // Aggregation is refused: a non-zero outer unknown makes ThrowExceptionForHR raise
            // CLASS_E_NOAGGREGATION as an exception rather than returning the code.
            if (pUnkOuter != IntPtr.Zero)
                Marshal.ThrowExceptionForHR(CLASS_E_NOAGGREGATION);


            // Requests for either the class ID or IUnknown are served; any other interface ID
            // raises E_NOINTERFACE.
            if (riid == new Guid(UserAccountManagerAccessor.ClassId) || riid == new Guid(IUnknown_IID))
            {
                // create COM OUT param 
                // wait until service is running
                COMService.serviceIsStartedThreadEvent.WaitOne();
                // send to client
                ppvObject = Marshal.GetComInterfaceForObject(COMService.userAccountManagerAccessorInstance, typeof(IUserAccountManagerAccessor));
            }
            else
            {
                Marshal.ThrowExceptionForHR(E_NOINTERFACE);
            }
            // S_OK is reached only when nothing above threw, because every failure path throws
            // rather than returns.
            return COMNative.S_OK;
        }

        /// <summary>
        /// Lock requests are acknowledged but not counted, so they have no effect on server
        /// lifetime here.
        /// </summary>
        public int LockServer(bool fLock)
        {
            return COMNative.S_OK;
        }
    }

}
