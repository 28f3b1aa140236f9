using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.Utilities.Tasks
{
    public static class RetryUtils
    {
        /// <summary>
        /// Requests the specified function until the function returns <c>true</c> or <paramref name="timeout"/> is exceeded. The last result of the function is returned.
        /// 
        /// Exceptions at the top level of function are not trapped. If you need exception handling, place a try/catch block in your function.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="function"></param>
        /// <param name="timeout"></param>
        /// <param name="interval"></param>
        /// <param name="cancelPredicate"></param>
        public static bool RetryUntil<TContainer>(
            this TContainer container, 
            Func<TContainer, bool> function, 
            TimeSpan timeout, 
            Func<bool> cancelPredicate = null,
            TimeSpan? interval = null)
        {
            // No predicate means never cancel; no interval means a 1 ms pause between attempts.
            cancelPredicate = cancelPredicate ?? (() => false);
            interval = interval ?? TimeSpan.FromMilliseconds(1);

            var watch = Stopwatch.StartNew();
            bool result;
            while (true)
            {
                result = function(container);
                // The timeout is checked only after an attempt, so the function always runs at
                // least once and a slow call can overrun the timeout.
                if (result || watch.Elapsed > timeout || cancelPredicate())
                    break;
                // Blocks the calling thread between attempts.
                Task.Delay(interval.Value).GetSafeResult();
            }

            return result;
        }

        /// <summary>
        /// Starting point of the fluent retry chain; nothing runs until Execute is called.
        /// </summary>
        public static RetryDetails<TContainer, TResult> Retry<TContainer, TResult>(this TContainer container, Func<TContainer, TResult> function)
        {
            return new RetryDetails<TContainer, TResult>(container, function);
        }
    }
}
