using System;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// One owner's hold on the instrument lock: <see cref="Get"/> takes the lock unless this owner holds it already,
    /// <see cref="Release"/> gives back what this owner holds.
    /// </summary>
    public class InstrumentLock
    {
        private readonly IInstrumentLockService _lockService;
        private readonly object _sync = new object();
        private object _token;

        /// <param name="lockService">The program's instrument lock.</param>
        /// <param name="lockNow">Takes the lock at once.</param>
        public InstrumentLock(IInstrumentLockService lockService, bool lockNow)
        {
            _lockService = lockService ?? throw new ArgumentNullException(nameof(lockService));
            if (lockNow)
            {
                Get();
            }
        }

        public bool IsHeld
        {
            get
            {
                lock (_sync)
                {
                    return _token != null;
                }
            }
        }

        /// <summary>
        /// True when this owner holds the lock afterwards; false when another owner holds it.
        /// </summary>
        public bool Get()
        {
            lock (_sync)
            {
                if (_token == null)
                {
                    _token = _lockService.Lock(GetType().Name);
                }

                return _token != null;
            }
        }

        public void Release()
        {
            lock (_sync)
            {
                if (_token != null)
                {
                    _lockService.Unlock(ref _token);
                    _token = null;
                }
            }
        }
    }
}
