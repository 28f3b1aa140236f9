/*
 * Validates the EDS setup at startup and does nothing when EDS is disabled. At least one of four
 * quantification modes must be chosen; otherwise it reports an error and stops. Only then does it
 * connect the Velox EDS service and ask it for an error message. Any non-null message is reported
 * and also stops the run, so a missing mode stops before any connection is made.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;
using System.ComponentModel;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    [Description("Check EDS state at startup")]
    public class CheckEdsStartupStateActivity : ITask
    {
        private readonly ITomoActivityServices _tomoActivityServices;
        private readonly ITomoActivityData _tomoActivityData;

        public CheckEdsStartupStateActivity([NotNull] ITomoActivityServices tomoActivityServices, [NotNull] ITomoActivityData tomoActivityData)
        {
            _tomoActivityServices = tomoActivityServices ?? throw new ArgumentNullException(nameof(tomoActivityServices));
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
        }

        public void Execute()
        {
            if (!_tomoActivityData.EdsParameters.EnableEds)
            {
                return;
            }

            // Any one of the four quantification flags is enough.
            bool hasModeSelected = _tomoActivityData.EdsParameters.AtomicPercentQuantification ||
                                   _tomoActivityData.EdsParameters.DeconvolutedQuantification ||
                                   _tomoActivityData.EdsParameters.IntegratedQuantification ||
                                   _tomoActivityData.EdsParameters.WeightPercentQuantification;

            if (!hasModeSelected)
            {
                _tomoActivityServices.StatusUpdateService.ReportError(Resources.CheckEdsStartupStateActivity_NoQuantificationModeSelected);
                throw new TaskStoppedException();
            }

            _tomoActivityServices.VeloxEdsService.Connect();
            // Only null counts as success; an empty string is non-null and would still be reported
            // and stop the run.
            string eds2PointDataSource = _tomoActivityServices.VeloxEdsService.GetVeloxErrorMessage();
            if (eds2PointDataSource != null)
            {
                _tomoActivityServices.StatusUpdateService.ReportError(eds2PointDataSource);
                throw new TaskStoppedException();
            }
        }
    }
}
