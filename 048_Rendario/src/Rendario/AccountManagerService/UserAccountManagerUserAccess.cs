using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static Rendario.AccountManagerService.Interface.IUserAccountManagerUserAccess;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// Access object for one account whose credentials were already checked. Changes apply only to
    /// that account.
    /// </summary>
    public class UserAccountManagerUserAccess : Interface.IUserAccountManagerUserAccess
    {
        UserAccount _userAccount;
        UserAccounts _userAccounts;
        public UserAccountManagerUserAccess(string name, UserAccounts userAccounts)
        {
            _userAccount = new UserAccount(name);
            _userAccounts = userAccounts;
        }
        public Interface.IUserAccount Account
        {
            get
            {
                return _userAccount;
            }
        }
        /// <summary>
        /// Requests for any other account are silently ignored. The comparison is case-sensitive,
        /// so a differently cased spelling of the own name is ignored too.
        /// </summary>
        public void ModifyPassword(string accountName, string password)
        {
            if (accountName == _userAccount.Name)
            {
                // The hash covers the lower-cased account name plus the password, so it verifies
                // only when checked with the same name.
                RegistryHelper.SetKeyValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_password, _userAccounts.EncryptPasswordToHash(accountName, password));
            }
        }
        public void ModifyDescription(string accountName, string description)
        {
            if (accountName == _userAccount.Name)
            {
                RegistryHelper.SetKeyValue(DataType.Accounts, accountName, RegistryHelper.keyvalue_accountdescription, description);
            }
        }
        private string ReadUserData(string userAccountName)
        {
            List<Tuple<string, string>> listOfUserDataKeyValue = new List<Tuple<string, string>>();
            // read registry 
            RegistryHelper.GetUserData(userAccountName, out listOfUserDataKeyValue);
            XDocument xDocument = XMLHelper.CreateXML();
            foreach (Tuple<string, string> userDataKeyValue in listOfUserDataKeyValue)
            {
                XMLHelper.AddSubNode(ref xDocument, userDataKeyValue.Item1, userDataKeyValue.Item2);
            }
            return xDocument.ToString();
        }
        /// <summary>
        /// Expects XML in the shape ReadUserData produces, with items as sub-nodes of
        /// XMLHelper.xmlMainNode.
        /// </summary>
        private void WriteUserData(string userData)
        {
            List<Tuple<string, string>> listOfUserDataKeyValue = new List<Tuple<string, string>>();
            // fill list from userData
            // xml must be in format used from ReadUserData
            XDocument xDocument = XMLHelper.LoadXML(userData);
            XMLHelper.GetSubNodes(ref xDocument, XMLHelper.xmlMainNode, ref listOfUserDataKeyValue);
            // fix registry
            RegistryHelper.CreateNewKey(DataType.UserData, _userAccount.Name);
            RegistryHelper.PrepareRegistryStructureForUserData(_userAccount.Name);
            foreach (Tuple<string, string> userDataKeyValue in listOfUserDataKeyValue)
            {
                RegistryHelper.CreateNewKeyUserData(_userAccount.Name, userDataKeyValue.Item1);
                RegistryHelper.SetKeyValue(DataType.UserData, _userAccount.Name, userDataKeyValue.Item1, RegistryHelper.userDataItemValue, userDataKeyValue.Item2);
            }
        }
        /// <summary>
        /// Files are deleted before registry data, so if the file step throws, the registry data
        /// stays untouched.
        /// </summary>
        public void ResetUserSettingsToDefault()
        {
            ResetDefaultUserFiles();
            ResetDefaultUserData();
        }
        private void ResetDefaultUserData()
        {
            RegistryHelper.DeleteUserUserData(_userAccount.Name);
        }
        /// <summary>
        /// Files are copied first and registry data second, so a failed file copy leaves this
        /// account's registry data unchanged.
        /// </summary>
        public void OverwriteUserSettingsFromAccountToMyself(string accountNameFrom)
        {
            OverwriteUserFileFromAccountToMyself(accountNameFrom);
            OverwriteUserDataFromAccountToMyself(accountNameFrom);
        }
        private void OverwriteUserFileFromAccountToMyself(string accountNameFrom)
        {
            FileHelper.CopyUserFiles(accountNameFrom, _userAccount.Name);
        }

        private void OverwriteUserDataFromAccountToMyself(string accountNameFrom)
        {
            RegistryHelper.CopyUserDataFromAccountToAccount(accountNameFrom, _userAccount.Name);
        }
        private void ResetDefaultUserFiles()
        {
            FileHelper.DeleteUserFiles(_userAccount.Name);
        }
    }
}
