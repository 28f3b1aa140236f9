using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.AccountManagerService.Interface;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Gets information about user accounts.
    /// </summary>
    public class UserAccounts
    {
        /// <summary>
        /// Gets all user names of all available accounts.
        /// </summary>
        public static IEnumerable<string> UserNames
        {
            get
            {
                IUserAccounts userAccounts = ConnectionToUserAccounts;
                // ToList reads all names at once, so the result does not depend on the COM object
                // afterwards and can be enumerated more than once.
                return userAccounts.UserAccounts.Select(u => u.Name).ToList();
            }
        }

        /// <summary>
        /// Connection to COM Server.
        /// </summary>
        public static IUserAccounts ConnectionToUserAccounts
        {
            get
            {
                // Each access hands out the object that the service's class factory hands out, made
                // in this process on first use; callers that keep it hold a reference to it.
                InternalServiceStuff.COMService.CreateClassObjectsOnFirstUse();
                var userAccounts = InternalServiceStuff.COMService.userAccountsInstance;
                return (IUserAccounts)userAccounts;
            }
        }
    }
}
