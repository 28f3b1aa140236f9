using System;
using System.Collections.Generic;
using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Executes sub-activities in a Try way, optionally providing the catch activities
    /// </summary>
    public class TryCatchSequenceActivity : CompositeActivityBase
    {
        internal IList<IActivity> TrySequence { get; }

        internal IList<IActivity> CatchSequence { get; }

        private Func<Exception, bool> CheckCaughtException { get; }

        internal IList<IActivity> CatchConditionCheckTrueActivities { get; }

        internal IList<IActivity> CatchConditionCheckFalseActivities { get; }

        /// <summary>
        /// Initializes an instance of <see cref="TryCatchSequenceActivity"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="trySequence">Collection of activities to be executed and probably the exception will be thrown</param>
        /// <param name="catchSequence">Collection of activities to be executed when an exception in try sequence is thrown</param>
        /// <param name="checkCaughtException">Function to check if caught exception is acceptable, if yes execute the sequence given in <see cref="CatchConditionCheckTrueActivities"/>, otherwise the sequence given in <see cref="CatchConditionCheckFalseActivities"/>. Null value indicates that there will be no additional checks performed</param>
        /// <param name="catchConditionCheckTrueActivities">Activities to be executed when <see cref="CheckCaughtException"/> is true</param>
        /// <param name="catchConditionCheckFalseActivities">Activities to be executed when <see cref="CheckCaughtException"/> is false</param>
        public TryCatchSequenceActivity(IStatusUpdateService statusUpdateService, IList<IActivity> trySequence, IList<IActivity> catchSequence, Func<Exception, bool> checkCaughtException, IList<IActivity> catchConditionCheckTrueActivities, IList<IActivity> catchConditionCheckFalseActivities)
            :base(statusUpdateService)
        {
            this.TrySequence = trySequence;
            this.CatchSequence = catchSequence;
            this.CheckCaughtException = checkCaughtException;
            this.CatchConditionCheckTrueActivities = catchConditionCheckTrueActivities;
            this.CatchConditionCheckFalseActivities = catchConditionCheckFalseActivities;
        }

        /// <summary>
        /// Executes the activity with the provided cancellation token.
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            try
            {
                // Exceptions from the try sequence are caught here, including
                // BreakSequenceException.
                ActivityHelpers.ExecuteSequence(TrySequence, cancellationToken);
            }
            catch(Exception ex)
            {
                if(CheckCaughtException != null)
                {
                    // The condition result selects which list runs. The exception is handed to any
                    // rethrow activities in that list.
                    ExecuteSequence(CheckCaughtException(ex) ? CatchConditionCheckTrueActivities: CatchConditionCheckFalseActivities, ex, cancellationToken);
                }
                else
                {
                    // On this path rethrow activities also receive the caught exception.
                    ExecuteSequence(CatchSequence, ex, cancellationToken);
                }
            }
        }

        /// <summary>
        /// In case that the <see cref="IRethrowActivity" /> was found inside the sequence, its CaughtException property is set to the property exception before executing.
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="ex">Exception to be passed to the catch sequence</param>
        /// <param name="ct"></param>
        private void ExecuteSequence(IList<IActivity> sequence, Exception ex, CancellationToken ct)
        {
            foreach (var activity in sequence)
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                // A rethrow activity runs here and throws, so the Execute call below is not
                // reached for it.
                if (activity is IRethrowActivity rethrowActivity)
                {
                    rethrowActivity.CaughtException = ex;
                    rethrowActivity.Execute(ct);
                }

                activity.Execute(ct);
            }
        }
    }
}
