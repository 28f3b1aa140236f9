/*
 * Blocking retry helpers. RetryUntil polls a predicate until it holds or time runs out, and
 * UntilNoException reruns an action while it throws one exact exception type. Both wait between
 * attempts with Task.Delay(...).Wait(), so the calling thread is held.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace JalsaFen.Core.Utilities.Tasks
{
	public static class Retry
	{
		#region Public Static Methods

		public static bool RetryUntil<TInstance>(this TInstance instance, Func<TInstance, bool> predicate, TimeSpan timeout, TimeSpan? interval = null)
		{
            bool retVal = false;
            interval = interval ?? TimeSpan.FromMilliseconds(1);
            Stopwatch stopwatch = Stopwatch.StartNew();

            while (true)
			{
				// The timeout is checked before each call, so a zero timeout returns false without
				// calling the predicate.
				if (stopwatch.Elapsed >= timeout)
					break;

				if (predicate.Invoke(instance))
                {
                    retVal = true;
                    break;
                }

				Task.Delay(interval.Value).Wait();
			}

			return retVal;
		}

		public static void UntilNoException(Action action, Type exceptionType, int numberOfRetries = 3, TimeSpan? interval = null, Action<string> retryInfo = null, Action<string> retryFailedInfo = null)
        {
			interval = interval ?? TimeSpan.FromMilliseconds(200);
			int retry = numberOfRetries;

			while (true)
			{
                try
                {
					action();
					break;
				}
				catch(Exception exception) when (exception.GetType() == exceptionType)
                {
                    // Only the exact exception type matches, not its subclasses, and any other
                    // exception propagates at once. With numberOfRetries 3 the action runs up to
                    // four times before the last exception is rethrown.
                    if (retry > 0)
					{
						retry--;
						retryInfo?.Invoke(exception.Message);
						Task.Delay(interval.Value).Wait();
						continue;
					}

					retryFailedInfo?.Invoke(exception.Message);
					throw;
				}
			}
		}

		#endregion
	}
}
