/*
 * Keeps a registry of runtime checks, subscribes the manager to each registered check's Violated
 * event, and re-raises those events through OnRuntimeCheckViolated with the manager as sender.
 * LoadRuntimeChecksAsync registers the built-in checks and then subscribes to them. Only checks
 * registered at that moment get subscribed. Separately, it tracks one active check at a time, with
 * a first-in, first-out queue of waiting checks guarded by syncLock. SuspendRuntimeCheck wraps a
 * detach of the manager's handler and a later reattach in a disposable object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.RuntimeChecksWpf.Controls
{
    public class RuntimeChecksManager : IRuntimeChecksManager
    {
        private readonly List<IRuntimeCheck> runtimeChecks = new List<IRuntimeCheck>();
        private readonly Queue<IRuntimeCheck> pendingChecks = new Queue<IRuntimeCheck>();
        private readonly object syncLock = new object();
        private IRuntimeCheck activeRuntimeCheck;
        public event EventHandler<RuntimeCheckEvent> OnRuntimeCheckViolated;

        /// <summary>
        /// Lists the Ids of registered checks in registration order, and is empty until checks are
        /// added.
        /// </summary>
        public string[] AvailableRuntimeChecks => runtimeChecks.Select(x => x.Id).ToArray();

        public async Task<bool> LoadRuntimeChecksAsync()
        {
            await LoadRuntimeChecksListAsync();
            EnableRuntimeChecks();
            return true;
        }

        public void AddRuntimeCheck(IRuntimeCheck check)
        {
            if (!runtimeChecks.Contains(check))
            {
                runtimeChecks.Add(check);
            }
        }

        /// <summary>
        /// Returns true only when the check becomes active. For example, with A active, adding B
        /// queues B and returns false. Adding B again leaves the queue unchanged. An unregistered
        /// check is neither activated nor queued.
        /// </summary>
        public bool AddActiveRuntimeCheck(IRuntimeCheck check)
        {
            lock (syncLock)
            {
                if (!runtimeChecks.Contains(check))
                {
                    return false;
                }

                if (activeRuntimeCheck == null)
                {
                    activeRuntimeCheck = check;
                    return true;
                }

                if (!pendingChecks.Contains(check))
                {
                    pendingChecks.Enqueue(check);
                }

                return false;
            }
        }

        /// <summary>
        /// Clears the slot only if this check is the active one. It does not promote a queued
        /// check, so the caller must call DequeuePendingCheck to get the next one.
        /// </summary>
        public bool RemoveActiveRuntimeCheck(IRuntimeCheck check)
        {
            lock (syncLock)
            {
                if (runtimeChecks.Contains(check) && activeRuntimeCheck == check)
                {
                    activeRuntimeCheck = null;
                    return true;
                }

                return false;
            }
        }

        public IRuntimeCheck DequeuePendingCheck()
        {
            lock (syncLock)
            {
                // Returns null rather than throwing when the queue is empty.
                return pendingChecks.Any() ? pendingChecks.Dequeue() : null;
            }
        }

        public IDisposable SuspendRuntimeCheck(string id)
        {
            lock (syncLock)
            {
                // Matches by exact Id. An unknown Id throws, so callers cannot suspend a check
                // that was never registered.
                var check = runtimeChecks.FirstOrDefault(x => x.Id == id);
                if (check == null)
                {
                    throw new ArgumentException($"Runtime check {id} does not exist");
                }

                return new DisposableAction(
                    () => { check.Violated -= Violated; },
                    () =>
                    {
                        // Reattaches the handler and forces an immediate evaluation of the check.
                        check.Violated += Violated;
                        check.ForceCheck();
                    });
            }
        }

        public void DisableChecksOnShutdown()
        {
            foreach (var runtimeCheck in runtimeChecks)
            {
                runtimeCheck.DisableOnShutdown();
                // Detaching here stops violations raised during shutdown from reaching
                // OnRuntimeCheckViolated.
                runtimeCheck.Violated -= Violated;
            }
        }

        private Task<bool> LoadRuntimeChecksListAsync()
        {
            AddRuntimeCheck(new InstrumentModeRuntimeCheck());
            AddRuntimeCheck(new LensSeriesRuntimeCheck());
            return Task.FromResult(true);
        }

        private void EnableRuntimeChecks()
        {
            foreach (var runtimeCheck in runtimeChecks)
            {
                runtimeCheck.Violated += Violated;
            }
        }

        private void Violated(object sender, RuntimeCheckEvent e)
        {
            OnRuntimeCheckViolated?.Invoke(this, e);
        }
    }
}
