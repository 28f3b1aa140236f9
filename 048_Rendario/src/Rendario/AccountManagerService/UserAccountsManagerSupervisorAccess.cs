using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// Administrative operations over all accounts. The name argument is not kept.
    /// </summary>
    public class UserAccountsManagerSupervisorAccess : IUserAccountsManagerSupervisorAccess
    {
        UserAccounts _userAccounts;
        public UserAccountsManagerSupervisorAccess(string name, UserAccounts userAccounts)
        {
            _userAccounts = userAccounts;
        }
        /// <summary>
        /// Reads through the shared COMService.userAccountsInstance rather than the injected
        /// _userAccounts.
        /// </summary>
        public IUserAccount[] UserAccounts
        {
            get
            {
                IUserAccounts userAccounts = InternalServiceStuff.COMService.userAccountsInstance;
                return userAccounts.UserAccounts;
            }
        }
        /// <summary>
        /// Case-insensitive match that returns null when nothing matches. Throws if accountName is
        /// null.
        /// </summary>
        public IUserAccount AccountByName(string accountName)
        {
            IUserAccounts userAccounts = InternalServiceStuff.COMService.userAccountsInstance;
            foreach (var item in userAccounts.UserAccounts)
            {
                if (item.Name.ToLower() == accountName.ToLower())
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Checks run in order: existence on the raw name, then format, then reserved names. The
        /// format requires a leading letter followed only by letters or digits, so "Op2" passes
        /// while "2Op" and "op_1" fail. \z anchors at the very end, which rejects a trailing
        /// newline. "System" and "Logoff" are reserved in any case.
        /// </summary>
        public void AddNewAccount(string accountName, string password, string description)
        {
            if(RegistryHelper.DoesKeyExist(DataType.Accounts, accountName))
            {
                throw new ArgumentException("Can't add account '" + accountName + "' because it already exists.");
            }
            else
            {
                // check account name format
                if (accountName == null || accountName == "" || !Regex.IsMatch(accountName, @"^[A-Za-z][A-Za-z0-9]*\z"))
                {
                    throw new ArgumentException("Account name '" + accountName + "' contains forbidden symbol(s). Allowed symbols are letters A-Z/a-z and numbers 0-9.");
                }
                else
                {
                    if(String.Compare(accountName, "System", true) == 0 || String.Compare(accountName, "Logoff", true) == 0)
                    {
                        throw new ArgumentException("Account name '" + accountName + "' is reserved for internal purpose of Rendario software. Use different name for your account.");
                    }
                    else
                    {
                        // The key is created before its values, so if a value write fails the key
                        // remains without that value.
                        RegistryHelper.CreateNewKey(DataType.Accounts, accountName);
                        RegistryHelper.SetValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_password, _userAccounts.EncryptPasswordToHash(accountName, password));
                        RegistryHelper.SetValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_accountdescription, description);
                    }
                }
            }
        }
        /// <summary>
        /// "Supervisor" in any case is never deleted, and the call returns silently. A failure to
        /// remove the files is only logged, including for an unknown account where AccountByName
        /// returns null. The registry delete alone decides whether to throw.
        /// </summary>
        public void DeleteAccount(string accountName)
        {
            if (String.Compare(accountName, "Supervisor", true) != 0)
            {
                // remove associated user files
                try
                {
                    Directory.Delete(AccountByName(accountName).UserFilesLocation, true);
                }
                catch (Exception ex)
                {
                    Logger.Report("Failed to remove user files location: " + ex.ToString(), Rendario.Infra.LogWriter.Severity.Information, Rendario.Infra.LogWriter.Category.Security);
                }
                bool result = RegistryHelper.DeleteKey(DataType.Accounts, accountName);
                if (!result)
                {
                    throw new ArgumentException("Account name does not exist");
                }
            }

        }
        /// <summary>
        /// Throws the same ArgumentException whether the account is missing or the registry write
        /// fails.
        /// </summary>
        public void ModifyAccountPassword(string accountName, string password)
        {
            bool result = RegistryHelper.DoesKeyExist(DataType.Accounts, accountName);
            result = result && RegistryHelper.SetValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_password, _userAccounts.EncryptPasswordToHash(accountName, password));
            if (!result)
            {
                throw new ArgumentException("Account name does not exist");
            }
        }
        public void ModifyAccountDescription(string accountName, string description)
        {
            bool result = RegistryHelper.DoesKeyExist(DataType.Accounts, accountName);
            // Same rule as the password change: a missing account and a failed write both throw
            // the same message.
            result = result && RegistryHelper.SetValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_accountdescription, description);
            if (!result)
            {
                throw new ArgumentException("Account name does not exist");
            }
        }
        private string ReadUserDataFromAccount(string accountName)
        {
            List<Tuple<string, string>> listOfUserDataKeyValue = new List<Tuple<string, string>>();
            // read registry 
            RegistryHelper.GetUserData(accountName, out listOfUserDataKeyValue);
            XDocument xDocument = XMLHelper.CreateXML();
            foreach (Tuple<string, string> userDataKeyValue in listOfUserDataKeyValue)
            {
                XMLHelper.AddSubNode(ref xDocument, userDataKeyValue.Item1, userDataKeyValue.Item2);
            }
            return xDocument.ToString();
        }
        private void WriteUserDataToAccount(string accountName, string userData)
        {
            List<Tuple<string, string>> listOfUserDataKeyValue = new List<Tuple<string, string>>();
            // fill list from userData
            // xml must be in format used from ReadUserData
            XDocument xDocument = XMLHelper.LoadXML(userData);
            XMLHelper.GetSubNodes(ref xDocument, XMLHelper.xmlMainNode, ref listOfUserDataKeyValue);
            // fix registry
            RegistryHelper.CreateNewKey(DataType.UserData, accountName);
            RegistryHelper.PrepareRegistryStructureForUserData(accountName);
            foreach (Tuple<string, string> userDataKeyValue in listOfUserDataKeyValue)
            {
                RegistryHelper.CreateNewKeyUserData(accountName, userDataKeyValue.Item1);
                RegistryHelper.SetKeyValue(DataType.UserData, accountName, userDataKeyValue.Item1, RegistryHelper.userDataItemValue, userDataKeyValue.Item2);
            }
        }
        private void ResetDefaultUserDataForAccount(string accountName)
        {
            RegistryHelper.DeleteUserUserData(accountName);
        }
        /// <summary>
        /// Files are copied before registry data, so a failed file copy leaves the target's
        /// registry data unchanged.
        /// </summary>
        public void OverwriteUserSettingsFromAccountToAccount(string accountNameFrom, string accountNameTo)
        {
            FileHelper.CopyUserFiles(accountNameFrom, accountNameTo);
            OverwriteUserDataFromAccountToAccount(accountNameFrom, accountNameTo);
        }

        private void OverwriteUserDataFromAccountToAccount(string accountNameFrom, string accountNameTo)
        {
            RegistryHelper.CopyUserDataFromAccountToAccount(accountNameFrom, accountNameTo);
        }
        /// <summary>
        /// Files are deleted before registry data, so if the file step throws, registry data is
        /// kept.
        /// </summary>
        public void ResetDefaultUserSettingsForAccount(string accountName)
        {
            FileHelper.DeleteUserFiles(accountName);
            ResetDefaultUserDataForAccount(accountName);
        }

        
    }
}
