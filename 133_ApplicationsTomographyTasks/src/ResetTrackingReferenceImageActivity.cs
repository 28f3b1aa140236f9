/*
 * Clears the left and right branch reference image data of one or more tracked areas, which are
 * fetched through a delegate each time Execute runs.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.SciencesAppsShared.Sequencer.Core;
    using System;
    using System.Collections.Generic;
    using Rendario.Applications.Common.Tasks;
    using Applications.Tomography.Tasks.Data;

    public class ResetTrackingReferenceImageActivity : ITask
    {
        private readonly Func<IReadOnlyCollection<ITrackedArea>> _getAutoTrackingData;

        public ResetTrackingReferenceImageActivity(Func<ITrackedArea> branchData)
        {
            // Wraps a single-area source in a one-element collection, so Execute handles both
            // constructors the same way.
            _getAutoTrackingData = () => new[] { branchData() };
        }
        public ResetTrackingReferenceImageActivity(Func<IReadOnlyCollection<ITrackedArea>> branchData)
        {
            _getAutoTrackingData = branchData;
        }

        public void Execute()
        {
            var trackingData = _getAutoTrackingData();
            // A null collection means there is nothing to reset.
            if (trackingData == null)
            {
                return;
            }

            foreach (var trackedAreaData in trackingData)
            {
                trackedAreaData.ReferenceImageData.LeftBranch.ClearData();
                trackedAreaData.ReferenceImageData.RightBranch.ClearData();
            }
        }
    }
}
