using System;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// The optics optimization auto function as its screens see it: it can start only while the
    /// instrument is not locked, and says so whenever the lock changes.
    /// </summary>
    public class OptimizeOpticsAutoFunctionTask : DisposableObjectBase
    {
        private readonly IInstrumentLockService lockService;

        public OptimizeOpticsAutoFunctionTask(IInstrumentLockService lockService)
        {
            this.lockService = lockService.ThrowWhenNull(nameof(lockService));
            DisposableAction(() => lockService.LockStateChanged += OnLockStateChanged, () => lockService.LockStateChanged -= OnLockStateChanged);
        }

        public event EventHandler CanStartChanged;

        public bool CanStart => !lockService.IsLocked();

        private void OnLockStateChanged(object sender, EventArgs e)
        {
            CanStartChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
