/*
 * Thread-affinity checks that compare the current thread's ManagedThreadId with that of a given
 * thread. The throwing variants put both threads' ids and names in the message, so a call on the
 * wrong thread can be traced.
 */
using System;
using System.Threading;

namespace JalsaFen.Core.Utilities.Process
{
	public static class ThreadUtils
	{
		#region Public Static Methods

		public static bool AmIOnYourThread(this Thread desiredThread)
		{
			Thread actualThread = Thread.CurrentThread;
			return actualThread.ManagedThreadId == desiredThread.ManagedThreadId;
		}

		public static void ThrowWhenIAmNotOnYourThread(this Thread desiredThread)
		{
			Thread actualThread = Thread.CurrentThread;

			if (actualThread.ManagedThreadId == desiredThread.ManagedThreadId)
				return;

			throw new InvalidOperationException($"You are on thread ({actualThread.ManagedThreadId}, {actualThread.Name}) " +
												$"but you should be on thread ({desiredThread.ManagedThreadId}, {desiredThread.Name})");
		}

		/// <summary>
		/// Throws only when the caller is running on desiredThread itself.
		/// </summary>
		public static void ThrowWhenIAmOnYourThread(this Thread desiredThread)
		{
			Thread actualThread = Thread.CurrentThread;

			if (actualThread.ManagedThreadId != desiredThread.ManagedThreadId)
				return;

			throw new InvalidOperationException($"You should NOT be on thread ({actualThread.ManagedThreadId}, {actualThread.Name})");
		}

		#endregion
	}
}
