// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Where the access layer connects: the instrument server's address (this machine where empty).</summary>
    [Serializable]
    public class ConnectionSettings
    {
        public string ServerAddress { get; set; }
    }
}
