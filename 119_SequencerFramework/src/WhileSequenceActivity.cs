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

            // The input is re-enumerated on every pass, so the loop ends only when it yields no
            // item or a null first item.
            while ((loopItem = InputToEnumerate().FirstOrDefault()) != null)
            {
                // Cancellation exits quietly after an item was fetched but before it runs.
                if (cancellationToken.IsCancellationRequested) { break; }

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
