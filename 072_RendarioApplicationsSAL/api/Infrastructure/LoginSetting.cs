// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>A user that the access layer may log in to the instrument server as, with the password encrypted.</summary>
    [Serializable]
    public class LoginSetting
    {
        public string Name { get; set; }

        public string EncryptedPassword { get; set; }
    }
}
