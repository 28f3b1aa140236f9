/*
 * Extension checks compare the calling thread's managed id with a given thread, either as a
 * boolean test or as guards that throw InvalidOperationException.
 */
using System;
using System.Threading;

namespace Core.Shared.Utilities.Process
{
    public static class ThreadUtils
    {
        public static bool AmIOnYourThread(this Thread desiredThread)
        {
            var currentThread = Thread.CurrentThread;
            return currentThread.ManagedThreadId == desiredThread.ManagedThreadId;
        }

        public static void ThrowWhenIAmNotOnYourThread(this Thread desiredThread)
        {
            var currentThread = Thread.CurrentThread;
            if (currentThread.ManagedThreadId == desiredThread.ManagedThreadId)
            {
                return;
            }

            // The message names both threads by id and name, so the wrong caller can be traced.
            throw new InvalidOperationException($"You are on thread ({currentThread.ManagedThreadId}, {currentThread.Name}) " +
                                                $"but you should be on thread ({desiredThread.ManagedThreadId}, {desiredThread.Name})");
        }

        public static void ThrowWhenIAmOnYourThread(this Thread desiredThread)
        {
            var currentThread = Thread.CurrentThread;
            if (currentThread.ManagedThreadId != desiredThread.ManagedThreadId)
            {
                return;
            }

            // Only the current thread is named, since it is the same as the desired one.
            throw new InvalidOperationException($"You should NOT be on thread ({currentThread.ManagedThreadId}, {currentThread.Name})");
        }

    }
}
