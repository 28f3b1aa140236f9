using System.Collections.Generic;
using System.Threading;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Executes repeated collection of sequential activities (for each activity)
    /// </summary>
    public class RepeatSequenceActivity<T>: RepeatSequenceActivityBase<T>
    {
        /// <summary>
        /// Initializes an instance of <see cref="RepeatSequenceActivity{T}"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="inputToEnumerate">A collection used for enumeration (for each). Set via the Activity Builder.</param>
        /// <param name="subSequenceToRepeat">The list of activities to be in while sequence. Sub sequence is placed in loop. Set via Activity Builder.</param>
        public RepeatSequenceActivity(IStatusUpdateService statusUpdateService, 
            System.Func<IEnumerable<T>> inputToEnumerate,
            IList<IActivity> subSequenceToRepeat):
            base(statusUpdateService, inputToEnumerate, subSequenceToRepeat)
        {
        }

        /// <summary>
        /// Executes this activity with the passed cancellation token
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            // The enumerable is produced afresh on each execution, so its contents may differ
            // between runs.
            foreach (var input in InputToEnumerate())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
                try
                {
                    ExecuteSubSequence(cancellationToken, input);
                }
                catch (BreakSequenceException)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Base class for <see cref="RepeatSequenceActivity{T}"/> or <see cref="WhileSequenceActivity{T}"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class RepeatSequenceActivityBase<T> : CompositeActivityBase
    {
        /// <summary>
        /// Collection to enumerate, each element is passed as a repeat parameter into the repeated activities
        /// </summary>
        protected System.Func<IEnumerable<T>> InputToEnumerate { get; }

        /// <summary>
        /// Collection of activities to be executed for each enumerated item
        /// </summary>
        public IList<IActivity> SubSequenceToRepeat { get; }

        /// <summary>
        /// Initializes an instance of <see cref="RepeatSequenceActivityBase{T}"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="inputToEnumerate">A collection used for enumeration (for each) or while</param>
        /// <param name="subSequenceToRepeat">The list of activities to be executed until conditions are met.</param>
        public RepeatSequenceActivityBase(IStatusUpdateService statusUpdateService,
           System.Func<IEnumerable<T>> inputToEnumerate,
           IList<IActivity> subSequenceToRepeat) : base(statusUpdateService)
        {
            InputToEnumerate = inputToEnumerate.ThrowWhenNull(nameof(inputToEnumerate));
            SubSequenceToRepeat = subSequenceToRepeat.ThrowWhenNull(nameof(subSequenceToRepeat));
        }

        /// <summary>
        /// Executes this activity with the passed cancellation token
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected abstract override void OnExecute(CancellationToken cancellationToken);

        /// <summary>
        /// Executes sub sequence of activities that are placed within a loop
        /// </summary>
        /// <param name="cancellationToken">Cancel the operation token</param>
        /// <param name="input">Input used for repeated activity</param>
        protected virtual void ExecuteSubSequence(CancellationToken cancellationToken, T input)
        {
            foreach (var activity in SubSequenceToRepeat)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // Only repeatable activities receive the current element. Other activities run
                // unchanged.
                if(activity is IRepeatableActivity<T> singleActivity)
                {
                    singleActivity.RepeatParameter = input;
                }
                activity.Execute(cancellationToken);
            }
        }
    }
}
