// Added: the tomography session setup model as its listeners use it, written from its callers.
using System;

namespace Applications.Tomography.UserInterfaceWpf.Models.SessionSetup
{
    public interface ISessionSetupModel
    {
        /// <summary>
        /// Raised when a new session has been created.
        /// </summary>
        event Action NewSessionCreated;
    }
}
