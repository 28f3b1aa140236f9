using System;
using System.Globalization;
using System.IO;
using InternalServiceStuff;
using Microsoft.Win32;

namespace Rendario.XT.AccountManagerClientLibraryNet.Tests
{
    /// <summary>
    /// Gives the account manager a registry of its own (Mono keeps it in a folder), with one
    /// configuration, feature policies and a service tool. No service starts: the client library
    /// makes the service's objects on first use, as a program that calls it does.
    /// </summary>
    public class AccountManagerFixture
    {
        public const string SupervisorPassword = "super1";
        public const string AlicePassword = "alice1";
        public readonly string ToolPath;

        public AccountManagerFixture()
        {
            string root = Path.Combine(Path.GetTempPath(), "accountmanager-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            ToolPath = root + @"\ServiceTools\Tool1.exe";
            File.WriteAllText(root + @"\Tool1.exe", "");

            Set(@"SOFTWARE\RENDARIO\BrickBox\configurations", "ActiveConfiguration", "Test");
            Set(@"SOFTWARE\RENDARIO\AccountManager\Logging", "FileName", Path.Combine(root, "AccountManager.log"));
            Set(@"Software\RENDARIO\AccountManager\Accounts\Supervisor", "description", "Supervisor");
            // Mono keeps registry key names in lower case, and a feature is looked up by its exact
            // key name, so the features are named in lower case.
            Feature("servicetools", "ServiceMode", "");
            Feature("alignments", "NameAndPassword", "Alice");
            Feature("recipes", "NameAndPassword", "all");
            Feature("viewer", "None", "");

            string tools = @"Software\RENDARIO\AccountManager\Configurations\Test\ServiceTools";
            Set(tools, "CategoriesOrder", "Diagnostics;DoNotShowInServiceToolsMenu");
            Set(tools + @"\Tool1", "Title", "Tool One");
            Set(tools + @"\Tool1", "Category", "Diagnostics");
            Set(tools + @"\Tool1", "Index", "1");
            Set(tools + @"\Tool1", "FullExecutableNameWithParameters", ToolPath + " -verbose");
            Set(tools + @"\Tool1", "ProtectionFeature", "servicetools");

            var accounts = (Rendario.AccountManagerService.UserAccounts)UserAccounts.ConnectionToUserAccounts;
            RegistryHelper.SetValue(DataType.Accounts, "Supervisor", RegistryHelper.keyvalue_password, accounts.EncryptPasswordToHash("Supervisor", SupervisorPassword));
            COMService.userAccountManagerAccessorInstance.GetSupervisorAccess("Supervisor", SupervisorPassword)
                .AddNewAccount("Alice", AlicePassword, "Operator");
        }

        /// <summary>
        /// Marks the Service Mode password as given a minute ago with "keep me signed in", in the
        /// form the service stores it.
        /// </summary>
        public void SignInToServiceMode()
        {
            string time = DateTime.Now.AddMinutes(-1).ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
            RegistryHelper.SetValue(DataType.AccountManager, "", "LastSetSMPassword", COMService.operatingModeControlInstance.CryptTimeString(time, true));
        }

        private static void Feature(string name, string protection, string allowedForUsers)
        {
            string key = @"SOFTWARE\RENDARIO\AccountManager\Configurations\Test\FeaturePolices\" + name;
            Set(key, "Description", name + " policy");
            Set(key, "ProtectionType", protection);
            Set(key, "AllowedForUsers", allowedForUsers);
        }

        /// <summary>
        /// Written through to disk, since Mono reads a key opened under another spelling of its
        /// path from there.
        /// </summary>
        private static void Set(string key, string name, string value)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue(name, value);
                k.Flush();
            }
        }
    }
}
