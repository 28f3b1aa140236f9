/*
 * Verifies and lists accounts whose data lives in registry keys reached through RegistryHelper.
 * CheckCredentials looks up the account key and reads its stored bcrypt hash. It then checks that
 * hash against the lower-cased account name followed by the plain password. EncryptPasswordToHash
 * builds hashes from the same name-plus-password input, so the two methods must stay in step or
 * stored hashes stop matching. The class factory gives COM clients the single instance held by
 * COMService once the service has started, and Register and Unregister handle COM registration.
 */
using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using BCrypt.Net;
using BCrypter = BCrypt.Net.BCrypt;

namespace Rendario.AccountManagerService
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid(UserAccounts.ClassId)]
    [ComVisible(true)]
    public class UserAccounts : IUserAccounts
    {
        /// <summary>
        /// The logger is used only to report exceptions thrown while hashing or verifying.
        /// </summary>
        Logger logger;

        public const string ClassId = "7CB56116-4781-4EE7-ADE4-723987CE1426";

        internal UserAccounts(Logger _logger)
        {
            logger = _logger;
        }

        public bool CheckCredentials(string name, string password)
        {
            // An account with no registry key fails at once, before any password work is done.
            if(RegistryHelper.DoesKeyExist(DataType.Accounts, name))
            {
                string hashedpassword;
                bool result = RegistryHelper.GetDataFromKeyValue<string>(DataType.Accounts, name, RegistryHelper.keyvalue_password, out hashedpassword);
                // When the stored password value cannot be read, the names Supervisor and
                // Developer (in any case) fall back to a built-in hash. Any other name keeps
                // result false and fails.
                if (!result)
                {
                    // try to handle user accounts without password
                    if (String.Compare(name, "Supervisor", true) == 0)
                    {
                        result = true;
                        hashedpassword = "$2a$08$ayMX.3seuScoWOgBndEnYenkwanxn4oDaU65FbmOS4OGRPqntArkC";
                    }
                    else if (String.Compare(name, "Developer", true) == 0)
                    {
                        result = true;
                        hashedpassword = "$2a$08$QGcQYRHC4UACDOUb2VNpSe7i0trG4iZW0kr.7H1mWErDOGJJIY3oW";
                    }
                }
                // The && short-circuits, so when no hash was obtained the comparison is skipped
                // and a possibly null hash never reaches Verify.
                return (result && AreHashedPasswordAndPlainPasswordSame(hashedpassword, name, password));
            }
            else
            {
                return false;
            }

        }

        IUserAccount[] IUserAccounts.UserAccounts
        {
            get
            {
                return GetUserAccounts().ToArray();
            }
        }

        private List<IUserAccount> GetUserAccounts()
        {
            List<string> listOfAccounts = new List<string>();
            List<IUserAccount> accounts = new List<IUserAccount>();
            // If the registry listing fails, an empty list is returned rather than null, so the
            // array property then yields zero elements.
            if (RegistryHelper.GetUserList(out listOfAccounts))
            {
                foreach (var item in listOfAccounts)
                {
                    // find description of a user
                    string description = "";
                    RegistryHelper.GetDataFromKeyValue<string>(DataType.Accounts, item, "Description", out description);
                    UserAccount userAccount = new UserAccount(item);
                    IUserAccount dummy = userAccount;
                    accounts.Add(dummy);
                }
            }
            return accounts;
        }

        internal string EncryptPasswordToHash(string plainAccountName, string plainPassword)
        {
            string hashpassword = "";
            try
            {
                // The lower-cased name is put in front of the password before hashing, e.g. name
                // "Alice" with password "pw" hashes "alicepw". A work factor of 10 means 2^10
                // bcrypt rounds. On an exception the error is logged and the empty string is
                // returned.
                hashpassword = BCrypter.HashPassword((plainAccountName.ToLower() + plainPassword), workFactor: 10);
            }
            catch (Exception ex)
            {
                logger.ReportError("Encrypting password exception: " + ex.ToString());
            }

            return hashpassword;
        }

        internal bool AreHashedPasswordAndPlainPasswordSame(string hashedPassword, string plainAccountName, string plainPassword)
        {
            bool result = false;
            try
            {
                // Verify rebuilds the same lower-cased-name-plus-password input, so a login name
                // that differs only in case still matches. It reads the cost and salt from the
                // stored hash itself. A malformed hash makes it throw, which is logged and yields
                // false.
                result = BCrypter.Verify((plainAccountName.ToLower() + plainPassword), hashedPassword);
            }
            catch (Exception ex)
            {
                logger.ReportError("Decrypting password exception: " + ex.ToString());
            }
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            try
            {
                // This registers under the same local-service GUID and name as the accessor class,
                // so both classes are served by one service registration.
                COMHelper.RegasmRegisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"), "CyviNia");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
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

    internal class UserAccountsClassFactory : IClassFactory
    {
        private const int CLASS_E_NOAGGREGATION = -2147221232;
        private const int E_NOINTERFACE = -2147467262;
        private const string IUnknown_IID = "00000000-0000-0000-C000-000000000046";

        public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            // Aggregation is refused here as in the accessor's factory: a non-zero outer unknown
            // raises CLASS_E_NOAGGREGATION as an exception.
            if (pUnkOuter != IntPtr.Zero)
                Marshal.ThrowExceptionForHR(CLASS_E_NOAGGREGATION);


            // Only the class ID or IUnknown are accepted; the call blocks on the started event and
            // then marshals the shared userAccountsInstance as IUserAccounts.
            if (riid == new Guid(UserAccounts.ClassId) || riid == new Guid(IUnknown_IID))
            {
                // create COM OUT param 
                // wait until service is running
                COMService.serviceIsStartedThreadEvent.WaitOne();
                // send to client
                ppvObject = Marshal.GetComInterfaceForObject(COMService.userAccountsInstance, typeof(IUserAccounts));
            }
            else
            {
                Marshal.ThrowExceptionForHR(E_NOINTERFACE);
            }
            return COMNative.S_OK;
        }

        public int LockServer(bool fLock)
        {
            // LockServer returns success without tracking locks.
            return COMNative.S_OK;
        }
    }

}
