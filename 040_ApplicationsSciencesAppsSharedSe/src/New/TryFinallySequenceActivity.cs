using System;
using System.Collections.Generic;
using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Executes sub-activities in a Try Finally way
    /// </summary>
    public class TryFinallySequenceActivity: CompositeActivityBase
    {
        internal  IList<IActivity> TrySequence { get; }
        internal IList<IActivity> FinallySequence { get; }

        /// <summary>
        /// Initializes an instance of <see cref="TryFinallySequenceActivity"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="trySequence">Collection of activities to be executed and probably the exception will be thrown</param>
        /// <param name="finallySequence">Collection of activities to be executed no matter if an exception was thrown in the TRY instance property or not</param>
        public TryFinallySequenceActivity(IStatusUpdateService statusUpdateService, IList<IActivity> trySequence, IList<IActivity> finallySequence)
            :base(statusUpdateService)
        {
            TrySequence = trySequence;
            FinallySequence = finallySequence;
        }

        /// <summary>
        /// Executes the activity with the provided cancellation token.
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            var exception = TryExecuteSequence(TrySequence, cancellationToken);
            // The finally sequence gets CancellationToken.None so that it still runs in full after
            // a cancellation.
            var finallyException = TryExecuteSequence(FinallySequence, CancellationToken.None);

            // When both sequences fail, both exceptions are combined and the messages joined by a
            // newline.
            if (exception != null && finallyException != null)
            {
                throw new TryFinallySequenceException($"{exception.Message}{Environment.NewLine}{finallyException.Message}", exception, finallyException);
            }
            if (exception != null)
            {
                // Rethrowing this captured exception resets its stack trace.
                throw exception;
            }
            if (finallyException != null)
            {
                throw finallyException;
            }
        }

        private static Exception TryExecuteSequence(IList<IActivity> sequence, CancellationToken cancellationToken)
        {
            try
            {
                ActivityHelpers.ExecuteSequence(sequence, cancellationToken);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }
    }
}
