using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Gives one activity at a time the use of the instrument.
    /// </summary>
    public interface IInstrumentLockService
    {
        /// <summary>
        /// Raised when the instrument is locked or unlocked.
        /// </summary>
        event EventHandler LockStateChanged;

        bool IsLocked();

        /// <summary>
        /// Locks the instrument for the owner; gives the token that unlocks it, or null when the
        /// instrument is locked already.
        /// </summary>
        object Lock(string owner);

        /// <summary>
        /// Locks the instrument for an owner that is not named, and gives its token.
        /// </summary>
        void Lock(out object lockOwner);

        /// <summary>
        /// Unlocks the instrument with the token that Lock gave, and clears the token.
        /// </summary>
        void Unlock(ref object token);
    }
}
