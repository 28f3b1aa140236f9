using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Represents the realization of a <see cref="ActivityBase"/> that can be repeated
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class RepeatableActivityBase<T>: ActivityBase, IRepeatableActivity<T>
    {
        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="id">Activity id</param>
        /// <param name="statusUpdateService">Status update service</param>
        protected RepeatableActivityBase(string id, IStatusUpdateService statusUpdateService) : base(id, statusUpdateService)
        {
        }

        /// <summary>
        /// An element for repeating the activity execution
        /// </summary>
        public T RepeatParameter { get; set; }
    }
}
