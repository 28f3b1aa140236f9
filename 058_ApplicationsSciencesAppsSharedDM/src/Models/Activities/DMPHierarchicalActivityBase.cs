using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    /// <summary>
    /// Base class for all activities that can have children.
    /// </summary>
    /// <typeparam name="TContextData">Type of the context data of this activity.</typeparam>
    /// <typeparam name="TChildInputData">Type of the input data of the child activity.</typeparam>
    public abstract class DMPHierarchicalActivityBase<TContextData, TChildInputData>
        : DMPActivityBase<TContextData>, IDMPAcquisitionRunHierarchicalActivity<TChildInputData>
        where TContextData : DMPActivityContextData
    {
        /// <summary>
        /// List of child activities.
        /// </summary>
        public ICollection<IDMPAcquisitionRunActivity> Children => ChildActivities;
        /// <summary>
        /// Children exposes this same list, so callers holding the ICollection see additions and
        /// clears, and can modify it directly.
        /// </summary>
        protected List<IDMPAcquisitionRunActivity> ChildActivities { get; } = new List<IDMPAcquisitionRunActivity>();


        protected DMPHierarchicalActivityBase(string id, TContextData contextData, string activityParentDMPId, bool registerAtDMP, bool requiresCameraOffloads, IEnumerable<Enum> requiredApplicationOffloads, TimeSpan stopActivityTimeout, string existingDMPActivityId, bool manualActivity) : base(id, contextData, activityParentDMPId, registerAtDMP, requiresCameraOffloads, requiredApplicationOffloads, stopActivityTimeout, existingDMPActivityId, manualActivity)
        {
        }



        /// <summary>
        /// Stops all manual child activities that are started and not yet completed.
        /// </summary>
        protected int StopActiveManualActivities()
        {
            // Materialized with ToList so that removing from ChildActivities inside the loop does
            // not invalidate the enumeration.
            var manualActivities = GetManualActiveChildren();
            foreach (var activePmaActivity in manualActivities)
            {
                // Manual children are stopped with a successful result. Non-manual children are
                // left running and stay in the list.
                activePmaActivity.Stop(Result.Ok());
                ChildActivities.Remove(activePmaActivity);
            }

            return manualActivities.Count;
        }

        /// <summary>
        /// Purges completed child activities.
        /// </summary>
        protected int PurgeCompleted()
        {
            // Also a copied list, so the removals below are safe during iteration. Returns 0 when
            // nothing is completed.
            var completedActivities = GetCompletedChildren();
            foreach (var activePmaActivity in completedActivities)
            {
                ChildActivities.Remove(activePmaActivity);
            }

            return completedActivities.Count;
        }


        public override void Stop(Result result)
        {
            // Stop all active manual child activities
            foreach (var activity in ChildActivities.Where(x => x.IsManualActivity && x.IsStarted && !x.IsCompleted))
            {
                activity.Stop(result);
            }
            // Non-manual and not-yet-started children are dropped without being stopped or
            // cancelled. Children stop before the parent's own Stop runs.
            ChildActivities.Clear();
            
            base.Stop(result);
        }

        public override void Cancel()
        {
            // Call Cancel() for all child activities that are started and not yet completed
            foreach (var activity in ChildActivities.Where(x => x.IsStarted && !x.IsCompleted))
            {
                activity.Cancel();
            }
            // Not-started children are dropped without a Cancel call. Children are cancelled
            // before the parent itself.
            ChildActivities.Clear();

            base.Cancel();
        }

        public async Task<Result<IDMPAcquisitionRunActivity>> CreateChildAsync(string id, TChildInputData inputData)
        {
            // Make sure activity is already started before creating child activity
            await StartActivityTask;

            // Runs only after StartActivityTask completes, so a child is never created under a
            // parent that has not started. A failed start surfaces here as an exception from the
            // await.
            var childResult = await InternalCreateChildAsync(id, inputData);
            if (childResult.Succeeded)
            {
                // Only successful results are tracked. A failed creation is returned to the caller
                // but never added to Children.
                ChildActivities.Add(childResult.Value);
            }

            return childResult;
        }
        protected abstract Task<Result<IDMPAcquisitionRunActivity>> InternalCreateChildAsync(string id, TChildInputData inputData);

        private ICollection<IDMPAcquisitionRunActivity> GetManualActiveChildren()
        {
            return ChildActivities.Where(x => x.IsManualActivity && x.IsStarted && !x.IsCompleted).ToList();
        }
        private ICollection<IDMPAcquisitionRunActivity> GetCompletedChildren()
        {
            return ChildActivities.Where(x => x.IsCompleted).ToList();
        }
    }
}
