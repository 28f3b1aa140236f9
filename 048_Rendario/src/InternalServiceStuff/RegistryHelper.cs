using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace InternalServiceStuff
{
    /// <summary>
    /// Static helpers over HKEY_LOCAL_MACHINE. Most paths are built from a DataType root, and
    /// several roots include the active configuration name, which is read from the registry on
    /// every call.
    /// </summary>
    public class RegistryHelper
    {
        //Registry Paths
        private const string registryAccountsRoot =                 @"Software\RENDARIO\AccountManager\Accounts";
        /// <summary>
        /// The "&lt;configuration&gt;" placeholder is replaced with the active configuration name
        /// when the path is composed.
        /// </summary>
        private const string registryFeaturesRoot =                 @"Software\RENDARIO\AccountManager\Configurations\<configuration>\Features";
        private const string registryServiceToolsRoot =             @"Software\RENDARIO\AccountManager\Configurations\<configuration>\ServiceTools";
        private const string registryConfigurationRoot =            "SOFTWARE\\RENDARIO\\BrickBox\\configurations";
        private const string registryUserDataRoot =                      @"SOFTWARE\RENDARIO\BrickBox\userdata";
        private const string registryFeaurePolice =                "SOFTWARE\\RENDARIO\\AccountManager\\Configurations\\<configuration>\\FeaturePolices";
        private const string registryAccountMgrRoot =             "Software\\RENDARIO\\AccountManager";
        private const string registryActiveConfiguration =        "ActiveConfiguration";

        /// <summary>
        /// The leading backslash produces a doubled separator wherever this is appended after a
        /// trailing backslash.
        /// </summary>
        private const string registryUserDataBhvSessionManager = @"\BhvSessionManager\BhvSessionManagerMgr\UserData";



        //Registry keys
        public const string keyvalue_password =              "password";
        public const string keyvalue_accountdescription =    "description";
        internal const string userDataItemValue =                   "Value";


        #region private methods

        

        /// <summary>
        /// This method takes in a type and based on the type returns the root for the key.
        /// So for example, if type is Feature, this method returns "Software\\RENDARIO\\AccountManager\\Configurations\\<configuration>\\Features".
        /// </summary>
        /// <param name="type"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string ComposeKeyPathForDataTypeAndKey(DataType type, string key)
        {
            string keypath = "";

            switch (type)
            {
                case DataType.Accounts:
                    keypath = registryAccountsRoot;
                    break;
                case DataType.Features:
                    keypath = registryFeaturesRoot.Replace("<configuration>", GetActiveConfiguration());
                    break;
                case DataType.ServiceTools:
                    keypath = registryServiceToolsRoot.Replace("<configuration>", GetActiveConfiguration());
                    break;
                case DataType.Configuration:
                    keypath = registryConfigurationRoot;
                    break;
                case DataType.UserData:
                    keypath = registryUserDataRoot + @"\" + GetActiveConfiguration();
                    break;
                case DataType.FeaturePolice:
                    keypath = registryFeaurePolice.Replace("<configuration>", GetActiveConfiguration());
                    break;
                case DataType.AccountManager:
                    keypath = registryAccountMgrRoot;
                    break;
                default:
                    break;
            }

            //Set the keypath to reflect the correct location of the item
            keypath += @"\" + key;

            return keypath;
        }


        /// <summary>
        /// This method takes in a type and based on the type returns the root for the key.
        /// For userdata it takes in the username as well and sets the path accordingly.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string ComposeKeyPathForDataTypeAndKey(DataType type, string key, string userName)
        {
            string keypath = "";
            if (type == DataType.UserData)
            {
                keypath = registryUserDataRoot+ @"\" + GetActiveConfiguration() + @"\" + userName + @"\" + registryUserDataBhvSessionManager;
            }
            keypath += @"\" + key;

            return keypath;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Any exception while opening is treated as "not found". The opened key is not closed
        /// here.
        /// </summary>
        public static bool DoesKeyExist(DataType type, string key)
        {
            try
            {
                string path = ComposeKeyPathForDataTypeAndKey(type, key);
                RegistryKey reagKey = Registry.LocalMachine.OpenSubKey(path);
                return reagKey != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Expects the root key to exist already; if it does not, OpenSubKey returns null and the
        /// call throws.
        /// </summary>
        public static bool CreateNewKey(DataType type, string key)
        {
            string rootpath = ComposeKeyPathForDataTypeAndKey(type, "");
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rootpath, true);
            regKey.CreateSubKey(key);

            return true;
        }

        /// <summary>
        /// Returns false when the active configuration's user data root is missing. Otherwise it
        /// creates or reuses the user key and the fixed chain of subkeys below it.
        /// </summary>
        public static bool PrepareRegistryStructureForUserData(string userName)
        {
            // This method takes the username as an input and builds all the subkeys for user data portion of the registry 
            //according to the structure defined in registryUserDataBhvSessionManager.
            RegistryKey tobehandled = Registry.LocalMachine.OpenSubKey(registryUserDataRoot + @"\" + GetActiveConfiguration(), true);
            if (tobehandled == null)
            {
                return false;
            }

            RegistryKey key = tobehandled.CreateSubKey(userName);
            //typical string for registryUserDataBhvSessionManager = @"\BhvSessionManager\BhvSessionManagerMgr\UserData"
            string[] items = registryUserDataBhvSessionManager.Split('\\');

            foreach (var item in items)
            {
                //This function will do nothing if the item already exists.
                //If the item does not exist it will create it
                key = key.CreateSubKey(item);
            }

            return true;
        }

        /// <summary>
        /// Returns false if the user's data structure has not been prepared yet, since the parent
        /// key must exist.
        /// </summary>
        public static bool CreateNewKeyUserData(string userName, string key)
        {
            //The subkeys userName and key has already been created with the PrepareRegistryStructureForUserData method
            //We just need to set the correct value and keys for the UserData item
            string userDataKeyPath = ComposeKeyPathForDataTypeAndKey(DataType.UserData, "", userName);
            RegistryKey subkey = Registry.LocalMachine.OpenSubKey(userDataKeyPath, true);
            if (subkey == null)
            {
                return false;
            }

            subkey.CreateSubKey(key);
            return true;
        }

        /// <summary>
        /// Delete a registry subtree and all of its values and subkeys
        /// </summary>
        /// <param name="type">Type of data key to be deleted</param>
        /// <param name="key">key</param>
        /// <returns>true if successful or false</returns>
        public static bool DeleteKey(DataType type, string key)
        {
            // The existence check turns a missing key into a false return instead of an exception
            // from DeleteSubKeyTree.
            if (DoesKeyExist(type, key))
            {
                string rootpath = ComposeKeyPathForDataTypeAndKey(type, "");
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rootpath, true);

                regKey.DeleteSubKeyTree(key, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true whether or not the value existed or the key was found.
        /// </summary>
        public static bool DeleteValue(DataType type, string value)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(type, "");
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath, true);
            if (regKey != null)
            {
                object val = regKey.GetValue(value);
                if (val != null)
                {
                    regKey.DeleteValue(value);
                }
            }
            return true;
        }

        public static bool SetValue(DataType type, string path, string name, string value)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(type, path);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath, true);
            // Throws if the key does not exist, because the result of OpenSubKey is not checked.
            regKey.SetValue(name, value); //user account name as key

            return true;
        }

        public static bool GetDataFromKeyValue<T>(DataType type, string key, string value, out T data)
        {
            data = default(T);

            string keypath = ComposeKeyPathForDataTypeAndKey(type, key);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath);
            if (regKey == null)
            {
                return false;
            }

            object _data = regKey.GetValue(value);
            // The stored type must match T exactly: a REG_SZ reads as string and REG_BINARY as
            // byte[], so asking for the other type returns false.
            if (_data == null || _data.GetType() != typeof(T))
            {
                return false;
            }

            data = (T)_data;
            return true;
        }

        public static bool GetDataFromKeyValue<T>(DataType type, string userName, string key, string value, out T data)
        {
            data = default(T);

            string keypath = ComposeKeyPathForDataTypeAndKey(type, key, userName);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath);
            if (regKey == null)
            {
                return false;
            }

            object _data = regKey.GetValue(value);
            if (_data == null || _data.GetType() != typeof(T))
            {
                return false;
            }

            data = (T)_data;
            return true;
        }

        public static bool SetKeyValue(DataType type, string key, string name, string value)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(type, key);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath, true);
            if (regKey == null)
            {
                return false;
            }

            regKey.SetValue(name, value); //user account name as key
            return true;
        }

        public static bool SetKeyValue(DataType type, string userName, string key, string name, string value)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(type, key, userName);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath, true);
            if (regKey == null)
            {
                return false;
            }

            regKey.SetValue(name, value); //user account name as key
            return true;
        }

        public static bool SetKeyValue(DataType type, string userName, string key, string name, object value)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(type, key, userName);
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath, true);
            if (regKey == null)
            {
                return false;
            }

            // Only string and byte[] values are written; any other type returns false. A null
            // value throws here.
            if (value.GetType() == typeof(byte[]))
            {
                regKey.SetValue(name, (byte[])value); //user account name as key
            }
            else if (value.GetType() == typeof(string))
            {
                regKey.SetValue(name, (string)value); //user account name as key
            }
            else
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// This method takes in a key and get the names of all its subkeys
        /// </summary>
        /// <param name="keypath"></param>
        /// <param name="subkeys"></param>
        /// <returns></returns>
        public static bool GetSubKeysFromKey(string keypath, out List<string> subkeys)
        {
            subkeys = new List<string>();
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keypath);
            if (regKey == null)
            {
                return false;
            }

            // Returns names only, one level deep; an empty list with true means the key exists but
            // has no subkeys.
            subkeys = regKey.GetSubKeyNames().ToList();

            return true;
        }

        /// <summary>
        /// This method retrieves the userdata for the specified username. 
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userData"></param>
        public static void GetUserData(string username, out List<Tuple<string, string>> userData)
        {
            //1- Read userdata for user (key is username and value is userData)
            string keypath = ComposeKeyPathForDataTypeAndKey(DataType.UserData, "", username);

            List<string> subkeys = new List<string>();
            List<Tuple<string, string>> returnedUserdata = new List<Tuple<string, string>>();
            if (GetSubKeysFromKey(keypath, out subkeys))
            {
                foreach (var subkey in subkeys)
                {
                    string value = "";
                    if (GetDataFromKeyValue<string>(DataType.UserData, username, subkey, userDataItemValue, out value))
                        returnedUserdata.Add(new Tuple<string, string> (subkey, value));
                }
            }

            userData = returnedUserdata;
        }

        /// <summary>
        /// This method retrieves the userdata item from the registry for the specified username
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userdataItemKey"></param>
        /// <param name="itemValue"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool ReadUserDataFromRegistry(string username, string userdataItemKey, string itemValue, out object data)
        {
            string stringData = "";
            byte[] byteData = null;
            if (GetDataFromKeyValue<string>(DataType.UserData, username, userdataItemKey, itemValue, out stringData))
            {
                data = stringData;
            }
            else if (GetDataFromKeyValue<byte[]>(DataType.UserData, username, userdataItemKey, itemValue, out byteData))
            {
                data = byteData;
            }
            else
            {
                data = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// this method is used to copy userdata from one account to another account 
        /// </summary>
        /// <param name="accountFrom"></param>
        /// <param name="accountTo"></param>
        internal static bool CopyUserDataFromAccountToAccount(string accountFrom, string accountTo)
        {
            List<string> userDataSubKey = new List<string>();

            //1- Get userdata for account from Read from registry (each subkey under userdata has a value which is the data)
            string keypath = ComposeKeyPathForDataTypeAndKey(DataType.UserData, "", accountFrom);
            //2- Prepare userdata structure for accountTo
            PrepareUserDataRegistryStructureForAccount(accountTo);

            if (GetSubKeysFromKey(keypath, out userDataSubKey))
            {
                CopyUserDataItemsFromAccountToAccount(userDataSubKey, accountFrom, accountTo);
            } 

            return true;
        }

        private static void PrepareUserDataRegistryStructureForAccount(string accountName)
        {
            CreateNewKey(DataType.UserData, accountName);
            RegistryHelper.PrepareRegistryStructureForUserData(accountName);
        }

        private static void CopyUserDataItemsFromAccountToAccount(List<string> userDataSubKey, string accountFrom, string accountTo)
        {
            // Copies each item's "Value" keeping its registry type, string or binary, with string
            // tried first.
            foreach (string usDataItem in userDataSubKey)
            {
                //2- Read the data
                //set path for accountFrom
                object data = null;
                if (GetUserDataItem(accountFrom, usDataItem, userDataItemValue, out data))
                {
                    //3- Save the data
                    //set path for accountTo
                    CreateNewUserDataItem(accountTo, usDataItem, userDataItemValue, data);
                }
            }
        }
        /// <summary>
        /// this method is used to create a new userdata item for a useraccount
        /// </summary>
        /// <param name="useraccount"></param>
        /// <param name="userdataItem"></param>
        /// <param name="item"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool CreateNewUserDataItem(string useraccount, string userdataItem, string item, object data)
        {
            //The subkeys useraccount and userdataItem has already been created with the PrepareRegistryStructureForUserData method
            //We just need to set the correct value and keys for the UserData item
            if (CreateNewKeyUserData(useraccount, userdataItem) && SetKeyValue(DataType.UserData, useraccount, userdataItem, userDataItemValue, data))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method is used to get userdata item, it tries to read string first then in case doesn't exist try bytes
        /// </summary>
        /// <param name="userAccount"></param>
        /// <param name="userdataItem"></param>
        /// <param name="item"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetUserDataItem(string userAccount, string userdataItem, string item, out object data)
        {
            string stringData = "";
            byte[] byteData = null;
            if (GetDataFromKeyValue<string>(DataType.UserData, userAccount, userdataItem, userDataItemValue, out stringData))
            {
                data = stringData;
            }
            else if (GetDataFromKeyValue<byte[]>(DataType.UserData, userAccount, userdataItem, userDataItemValue, out byteData))
            {
                data = byteData;
            }
            else
            {
                data = null;
                return false;
            }

            return true;
        }

        public static bool GetUserList(out List<string> users)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(DataType.Accounts, "");
            return GetSubKeysFromKey(keypath, out users);
        }

        /// <summary>
        /// Returns an empty string when the user has no user data key under the active
        /// configuration.
        /// </summary>
        public static string GetUserUserDataKey(string name)
        {
            string keypath = "";
            if (DoesKeyExist(DataType.UserData, name))
            {
                keypath = ComposeKeyPathForDataTypeAndKey(DataType.UserData, name);
                keypath += registryUserDataBhvSessionManager;
            }

            return keypath;
        }

        /// <summary>
        /// Returns an empty string when ActiveConfiguration is missing or not a string, which turns
        /// the configuration-based paths into paths with an empty segment.
        /// </summary>
        private static string GetActiveConfiguration()
        {
            string activeConfig = "";
            GetDataFromKeyValue<string>(DataType.Configuration, "", registryActiveConfiguration, out activeConfig);
            return activeConfig;
        }

        /// <summary>
        /// Removes only the BhvSessionManager branch below the user; the user key itself remains.
        /// </summary>
        public static void DeleteUserUserData(string userName)
        {
            //This function deletes the entry for the all the files in the userdata registry
            DeleteKey(DataType.UserData, userName + @"\" + registryUserDataBhvSessionManager );
        }
        public static bool GetListOfFeaturePolices(out List<string> listOfFeaturePolices)
        {
            string keypath = ComposeKeyPathForDataTypeAndKey(DataType.FeaturePolice, "");

            if (GetSubKeysFromKey(keypath, out listOfFeaturePolices))
                return true;
            else
                return false;
        }



        public static bool GetListOfServiceTools(out List<string> listOfServiceTools)
        {
            
            string keypath = ComposeKeyPathForDataTypeAndKey(DataType.ServiceTools, "");

            if (GetSubKeysFromKey(keypath,out listOfServiceTools))
                return true;
            else
                return false;
        }
        #endregion

    }//end RegistryHelper
}//end InternalServiceStuff
