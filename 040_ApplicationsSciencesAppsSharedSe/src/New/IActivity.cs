using System.Threading;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Any activity in the sequencer inherits this
    /// </summary>
    public interface IActivity
    {
        /// <summary>
        /// This execute is called on any activity type to launch its execution
        /// </summary>
        void Execute(CancellationToken cancellationToken);

        /// <summary>
        /// Sets the name of an action
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// The description used during display
        /// </summary>
        string DisplayDescription { get; set; }
    }
}
