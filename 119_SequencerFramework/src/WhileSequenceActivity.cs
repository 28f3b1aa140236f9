/*
 * Repeats a sub-sequence, calling the input function again before every pass and running the
 * sub-sequence with the first item it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SequencerFramework
{
    public class WhileSequenceActivity<T> : RepeatSequenceActivity<T>
    {
        public WhileSequenceActivity(IReporting reporting, ILogging logging, Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat)
            : base(reporting, logging, inputToEnumerate, subSequenceToRepeat)
        {
        }

        protected override void OnExecute(CancellationToken cancellationToken)
        {
            T loopItem;
            List<T> firstItems;

            // Only the first item is taken, so the loop ends only on an empty input, a null first
            // item, cancellation or a break.
            while ((firstItems = InputToEnumerate().Take(1).ToList()).Count > 0 && (loopItem = firstItems[0]) != null)
            {
                if (cancellationToken.IsCancellationRequested) { break; }

                // A BreakSequenceException from the sub-sequence ends the whole loop quietly;
                // other exceptions propagate.
                try
                {
                    ExecuteSubSequence(cancellationToken, loopItem);
                }
                catch (BreakSequenceException)
                {
                    // Break out of the loop
                    return;
                }
            }
        }
    }
}
