// Added: the activity of an acquisition run that is registered at the DMP server and the camera offload service,
// written from its callers (DMPHierarchicalActivityBase here; the image storage parameters factory of 133, left out of its build).
// It keeps the activity's life (start, stop with a result, cancel); where the DMP service of an activity registers
// it, no part holds (IDMPServiceActivity has no members), so an activity keeps the DMP id it is handed.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    /// <summary>
    /// Base class of the activities of an acquisition run.
    /// </summary>
    /// <typeparam name="TContextData">Type of the context data of this activity.</typeparam>
    public abstract class DMPActivityBase<TContextData> : IDMPAcquisitionRunActivity
        where TContextData : DMPActivityContextData
    {
        private readonly TaskCompletionSource<bool> _started = new TaskCompletionSource<bool>();
        private readonly object _lock = new object();

        protected DMPActivityBase(string id, TContextData contextData, string activityParentDMPId, bool registerAtDMP, bool requiresCameraOffloads,
            IEnumerable<Enum> requiredApplicationOffloads, TimeSpan stopActivityTimeout, string existingDMPActivityId, bool manualActivity)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
            DMPActivityId = existingDMPActivityId;
            IsManualActivity = manualActivity;
        }

        public string Id { get; }

        /// <summary>The id of this activity at the DMP server.</summary>
        public string DMPActivityId { get; }

        public bool IsManualActivity { get; }

        public bool IsStarted { get; private set; }

        public bool IsCompleted { get; private set; }

        /// <summary>Completes when the activity has started.</summary>
        protected Task StartActivityTask => _started.Task;

        public void Start()
        {
            lock (_lock)
            {
                if (IsStarted)
                {
                    return;
                }

                IsStarted = true;
            }

            _started.TrySetResult(true);
        }

        public virtual void Stop(Result result)
        {
            Complete();
        }

        public virtual void Cancel()
        {
            Complete();
            _started.TrySetCanceled();
        }

        private void Complete()
        {
            lock (_lock)
            {
                if (IsCompleted)
                {
                    return;
                }

                IsCompleted = true;
            }
        }
    }
}
