using System;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Functional activities accepts parameters but does not return any data
    /// </summary>
    public interface IFunctionalActivity : IActivity
    {
        /// <summary>
        /// An id to access it into a dictionary
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Adds an input parameter to the activity
        /// </summary>
        void AddInputParameter(IActivityParameter activityParameter);

        /// <summary>
        /// Adds output param that is written back at the end of the processing
        /// </summary>
        void AddOutputParameter(IActivityParameter activityParameter);


        /// <summary>
        /// Status of the activity
        /// </summary>
        ActivityStatus Status { get; }

        /// <summary>
        /// An event that can be subscribed to get back the activity status changed
        /// </summary>
        event EventHandler<ActivityStatus> OnActivityStatusChanged;
    }
}
