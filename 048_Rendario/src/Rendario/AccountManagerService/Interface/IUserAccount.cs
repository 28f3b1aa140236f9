/*
 * Defines COM contracts for user accounts: a read-only account view, a credential check, and an
 * accessor that hands out either a user-level or a supervisor-level access object for a name and
 * password. User access exposes a single Account, while supervisor access can list, add, delete
 * and edit accounts by name.
 */
#pragma warning disable 108, 114

namespace Rendario.AccountManagerService.Interface
{
    [System.Runtime.InteropServices.GuidAttribute("2D640C68-AB31-4EDD-B4BF-14983BC0B23E")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUserAccount
    {
        string Name { get; }
        string AccountDescription { get; }
        string UserData { get; }
        string UserFilesLocation { get; }
    }

    [System.Runtime.InteropServices.GuidAttribute("56FB8835-83BF-454B-862D-611854FD15C9")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUserAccountManagerAccessor
    {
        /// <summary>
        /// The two entry points separate the access levels; callers pick the one that matches the
        /// credentials they hold, and the returned object carries only that level's operations.
        /// </summary>
        IUserAccountManagerUserAccess GetUserAccess(string accountName, string password);
        IUserAccountsManagerSupervisorAccess GetSupervisorAccess(string supervisorName, string supervisorPassword);
    }

    [System.Runtime.InteropServices.GuidAttribute("05A62643-E57F-40A0-8571-D07794A897D4")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUserAccountManagerUserAccess
    {
        IUserAccount Account { get; }
        void ModifyPassword(string accountName, string password);
        void ModifyDescription(string accountName, string description);
        void OverwriteUserSettingsFromAccountToMyself(string accountNameFrom);
        void ResetUserSettingsToDefault();
    }

    [System.Runtime.InteropServices.GuidAttribute("C967B100-E06A-44D5-AD0B-535D297CDB06")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUserAccounts
    {
        bool CheckCredentials(string name, string password);
        IUserAccount[] UserAccounts { get; }
    }

    [System.Runtime.InteropServices.GuidAttribute("363222F2-9524-4931-98F6-F663B8455F73")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUserAccountsManagerSupervisorAccess
    {
        IUserAccount[] UserAccounts { get; }
        IUserAccount AccountByName(string accountName);
        void AddNewAccount(string accountName, string password, string description);
        void DeleteAccount(string accountName);
        void ModifyAccountPassword(string accountName, string password);
        void ModifyAccountDescription(string accountName, string description);
        /// <summary>
        /// The source account comes first and the target second; swapping the arguments overwrites
        /// the wrong account's settings.
        /// </summary>
        void OverwriteUserSettingsFromAccountToAccount(string accountNameFrom, string accountNameTo);
        void ResetDefaultUserSettingsForAccount(string accountName);
    }
}
