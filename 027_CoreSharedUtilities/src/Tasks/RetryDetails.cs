/*
 * Runs a function against a container repeatedly until a success test passes, a retry test refuses
 * another attempt, or a pre-retry delay is cancelled. Callers configure it fluently, each With or
 * When method storing one callback and returning this, and then call Execute. Optional actions run
 * on success, before each retry and on final failure, each receiving the container and the latest
 * result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Tasks
{
    public class RetryDetails<TContainer, TResult> 
    {
        TContainer Container { get; }
        Func<TContainer, TResult> Function { get; }
        TimeSpan RetryPreDelay { get; set; } = TimeSpan.Zero;
        CancellationToken RetryPreDelayCancellationToken { get; set; } = CancellationToken.None;
        /// <summary>
        /// Both tests receive the same (container, result) pair; success is checked first, so a
        /// result that passes both counts as success.
        /// </summary>
        Func<(TContainer container, TResult), bool> SucceededWhenFunc { get; set; }
        Action<(TContainer container, TResult result)> SucceededAction { get; set; }
        Func<(TContainer container, TResult), bool> RetryWhenFunc { get; set; }
        Action<(TContainer container, TResult result)> RetryAction { get; set; }
        Action<(TContainer container, TResult result)> FailedAction { get; set; }

        public RetryDetails(TContainer container, Func<TContainer, TResult> function)
        {
            Container = container;
            Function = function;
        }

        public RetryDetails<TContainer, TResult> SucceededWhen(Func<(TContainer container, TResult result), bool> succeededWhenFunc)
        {
            SucceededWhenFunc = succeededWhenFunc;
            return this;
        }

        public RetryDetails<TContainer, TResult> WithSucceededAction(Action<(TContainer container, TResult result)> succeededAction)
        {
            SucceededAction = succeededAction;
            return this;
        }

        public RetryDetails<TContainer, TResult> RetryWhen(Func<(TContainer container, TResult result), bool> retryWhenFunc)
        {
            RetryWhenFunc = retryWhenFunc;
            return this;
        }

        public RetryDetails<TContainer, TResult> WithRetryAction(Action<(TContainer container, TResult result)> retryAction)
        {
            RetryAction = retryAction;
            return this;
        }

        public RetryDetails<TContainer, TResult> WithRetryPreDelay(TimeSpan delay, CancellationToken cancellationToken)
        {
            RetryPreDelay = delay;
            RetryPreDelayCancellationToken = cancellationToken;
            return this;
        }

        public RetryDetails<TContainer, TResult> WithFailedAction(Action<(TContainer container, TResult result)> failedAction)
        {
            FailedAction = failedAction;
            return this;
        }

        public TResult Execute()
        {
            // Both tests must be set before running; the action callbacks and the delay are
            // optional.
            if (SucceededWhenFunc == null)
                throw new InvalidOperationException("You need to call SucceededWhen first");
            if (RetryWhenFunc == null)
                throw new InvalidOperationException("You need to call RetryWhen first");

            TResult result;
            // There is no attempt limit. Example: a function returning 1, 2, 3 with SucceededWhen
            // r == 3 and RetryWhen always true runs three times, calls the retry action twice and
            // the success action once.
            do
            {
                result = Function(Container);
                if (SucceededWhenFunc((Container, result)))
                {
                    RunSucceededAction((Container, result));
                    return result;
                }

                // A refused retry skips the retry action and goes straight to the failed action
                // with this result.
                if (!RetryWhenFunc((Container, result)))
                    break;
                RunRetryAction((Container, result));
            } while (DoRetryPreDelay(RetryPreDelay, RetryPreDelayCancellationToken));

            // Reached when RetryWhen refuses or the delay is cancelled; the last result is still
            // returned to the caller.
            RunFailedAction((Container, result));
            return result;
        }

        void RunSucceededAction((TContainer container, TResult result) parameters) =>
            SucceededAction?.Invoke(parameters);

        void RunRetryAction((TContainer container, TResult result) parameters) =>
            RetryAction?.Invoke(parameters);

        void RunFailedAction((TContainer container, TResult result) parameters) =>
            FailedAction?.Invoke(parameters);

        /// <summary>
        /// Its return value is the loop condition, so the delay falls after the retry action and
        /// before the next attempt; zero retries at once.
        /// </summary>
        static bool DoRetryPreDelay(TimeSpan delay, CancellationToken cancellationToken)
        {
            // execute immediately
            if (delay == TimeSpan.Zero)
                return true;

            // Cancellation makes Task.Delay or Wait throw; the catch turns any exception into
            // false, which ends the loop as a failure.
            try
            {
                // wait the delay
                var task = Task.Delay(delay, cancellationToken);
                task.Wait(cancellationToken);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
