using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity which initialize offloading data with activity services and activity data. 
    /// </summary>
    public class InitializeOffloadingDataActivity : IInitializeOffloadingDataActivity
    {
        private readonly ITomoActivityData _activityData;
        private readonly IDMPService _dmpService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="InitializeOffloadingDataActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="dmpService">Service for DMP access.</param>
        public InitializeOffloadingDataActivity(ITomoActivityData activityData, IDMPService dmpService)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _dmpService = dmpService ?? throw new ArgumentNullException(nameof(dmpService));
        }

        /// <summary>
        /// Gets or sets names of exposure areas.
        /// </summary>
        public IReadOnlyCollection<string> ExposureAreasNames { get; set; }

        /// <summary>
        ///     Executes the job using the data of this activity.
        /// </summary>
        /// <exception cref="ArgumentNullException">exposureAreasNames</exception>
        public void Execute()
        {
            // Checked at run time because the names are set through a property after construction.
            if (ExposureAreasNames == null)
            {
                throw new ArgumentNullException(nameof(ExposureAreasNames));
            }

            // The DMP session comes from the session parameters, which must be set up before this
            // step runs.
            _activityData.OffloadingData.Initialize(ExposureAreasNames, _dmpService, _activityData.SessionParameters.DMPSession);
        }
    }
}
