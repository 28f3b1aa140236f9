// Added: the tomography session setup model as its listeners use it, written from its callers (time estimation, beam diameter controller).
using System;

namespace Applications.Tomography.UserInterfaceWpf.Models.SessionSetup
{
    public interface ISessionSetupModel
    {
        /// <summary>
        /// Raised when a new session has been created.
        /// </summary>
        event Action NewSessionCreated;

        /// <summary>
        /// Raised when changes to the session's setup have been applied.
        /// </summary>
        event Action SessionChangesApplied;

        bool LowDose { get; }
    }
}
