using System;
using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Activity that breaks the sequence execution when a specified condition is met
    /// </summary>
    public class BreakActivity : CompositeActivityBase
    {
        private Func<bool> BreakWhenTrueFunc { get; }

        /// <summary>
        /// Initializes an instance of <see cref="BreakActivity"/> 
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        public BreakActivity(IStatusUpdateService statusUpdateService) :base(statusUpdateService)
        {
            // With no condition set, this activity always breaks when it runs.
            BreakWhenTrueFunc = default;
        }

        /// <summary>
        /// Initializes an instance of <see cref="BreakActivity"/> 
        /// </summary>
        /// <param name="breakWhenTrueFunc">Function used to determine if the sequence execution should be break or not</param>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        public BreakActivity(Func<bool> breakWhenTrueFunc, IStatusUpdateService statusUpdateService) : base(statusUpdateService)
        {
            BreakWhenTrueFunc = breakWhenTrueFunc;
        }

        /// <summary>
        /// Checks if the sequence process should be stopped
        /// </summary>
        /// <param name="cancellationToken">Cancel the operation token</param>
        /// <remarks>Activity will break the sequence if <see cref="BreakWhenTrueFunc"/> is set and its condition is met or if <see cref="BreakWhenTrueFunc"/> is not set</remarks>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            // A null condition counts as true, so the activity breaks.
            if(BreakWhenTrueFunc?.Invoke() ?? true)
            {
                // Only the repeat and while loops catch this exception. Anywhere else it reaches
                // the caller.
                throw new BreakSequenceException();
            }
        }
    }
}
