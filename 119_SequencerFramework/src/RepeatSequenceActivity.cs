using System;
using System.Collections.Generic;
using System.Threading;

namespace SequencerFramework
{
    /// <summary>
    /// Runs a sub-sequence of activities once for each item of the input (for each).
    /// </summary>
    public class RepeatSequenceActivity<T> : ActivityBase
    {
        public RepeatSequenceActivity(IReporting reporting, ILogging logging, Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat)
            : base("RepeatSequence", reporting, logging)
        {
            InputToEnumerate = inputToEnumerate ?? throw new ArgumentNullException(nameof(inputToEnumerate));
            SubSequenceToRepeat = subSequenceToRepeat ?? throw new ArgumentNullException(nameof(subSequenceToRepeat));
        }

        /// <summary>
        /// Called on each run, so the items may differ between runs.
        /// </summary>
        protected Func<IEnumerable<T>> InputToEnumerate { get; }

        public IList<IActivity> SubSequenceToRepeat { get; }

        protected override void OnExecute(CancellationToken cancellationToken)
        {
            foreach (T item in InputToEnumerate())
            {
                if (cancellationToken.IsCancellationRequested) { break; }

                try
                {
                    ExecuteSubSequence(cancellationToken, item);
                }
                catch (BreakSequenceException)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the sub-sequence for one item; repeatable activities receive the item first.
        /// </summary>
        protected virtual void ExecuteSubSequence(CancellationToken cancellationToken, T item)
        {
            foreach (IActivity activity in SubSequenceToRepeat)
            {
                if (cancellationToken.IsCancellationRequested) { break; }

                if (activity is IRepeatableActivity<T> repeatable)
                {
                    repeatable.RepeatParameter = item;
                }
                activity.Execute(cancellationToken);
            }
        }
    }
}
