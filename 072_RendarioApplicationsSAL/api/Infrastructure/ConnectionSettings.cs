// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Where the access layer connects: the instrument server's address (this machine where empty).</summary>
    [Serializable]
    public class ConnectionSettings
    {
        public string ServerAddress { get; set; }

        /// <summary>The users to log in as, tried in turn; with none, the default session is used.</summary>
        public List<LoginSetting> LoginSettings { get; set; }
    }
}
