/*
 * Keeps the lock state as the single current token. A lock succeeds only while no token is held,
 * and an unlock succeeds only when it is given that same token object. State changes happen under
 * _sync, while logging and LockStateChanged run after the monitor is released.
 */
using System;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Gives the instrument to one owner at a time: a lock hands out a token that only unlocks the
    /// lock it came from, and a second lock is refused while the first holds.
    /// </summary>
    public class InstrumentLockService : IInstrumentLockService
    {
        private const string UnnamedOwner = "(unnamed)";
        private static readonly LogMessage Log = new LogMessage("JalsaFenCommon.Services", typeof(InstrumentLockService));
        private readonly object _sync = new object();
        /// <summary>
        /// Null while unlocked; Unlock compares against this exact object by reference, not by
        /// owner name.
        /// </summary>
        private LockToken _token;

        public event EventHandler LockStateChanged;

        public bool IsLocked()
        {
            lock (_sync)
            {
                return _token != null;
            }
        }

        public object Lock(string owner)
        {
            LockToken token;
            lock (_sync)
            {
                if (_token != null)
                {
                    Log.Developer2.Information("Lock", "Instrument lock for '{0}' refused: held by '{1}'", owner, _token.Owner);
                    return null;
                }

                // A null owner is recorded under the unnamed-owner text, so the log and ToString
                // always show a name.
                token = _token = new LockToken(owner ?? UnnamedOwner);
            }

            Log.Developer2.Information("Lock", "Instrument locked by '{0}'", token.Owner);
            // Raised outside the monitor, so handlers that call IsLocked or Lock do not run while
            // _sync is held.
            LockStateChanged?.Invoke(this, EventArgs.Empty);
            return token;
        }

        public void Lock(out object lockOwner)
        {
            // Gives null when the instrument is already locked, just as the named overload does.
            lockOwner = Lock(UnnamedOwner);
        }

        public void Unlock(ref object token)
        {
            bool unlocked;
            lock (_sync)
            {
                // A null token, a token from an earlier lock, or any other object leaves the lock
                // untouched, and nothing is thrown.
                unlocked = token != null && ReferenceEquals(token, _token);
                if (unlocked)
                {
                    _token = null;
                }
            }

            if (unlocked)
            {
                Log.Developer2.Information("Unlock", "Instrument unlocked by '{0}'", ((LockToken)token).Owner);
                LockStateChanged?.Invoke(this, EventArgs.Empty);
            }

            // The caller's variable is cleared whether or not the unlock took effect, so a second
            // Unlock through it does nothing.
            token = null;
        }

        private sealed class LockToken
        {
            public LockToken(string owner)
            {
                Owner = owner;
            }

            public string Owner { get; }

            public override string ToString() => Owner;
        }
    }
}
