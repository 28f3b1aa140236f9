/*
 * Calls the body once for each index from 0 to count - 1, in ascending order, on the calling
 * thread: first in full blocks of sixteen, then for the remainder.
 */
using System;

namespace Rendario.Applications.NanoMineral.Utils
{
    public static class ParallelForLoopExtensions
    {
        /// <summary>
        /// Runs body for 0 to count - 1, sixteen calls to a loop step.
        /// </summary>
        public static void RunForLoopFromZeroWith16wayLoopUnrolling(int count, Action<int> body)
        {
            var i = 0;
            for (; i + 16 <= count; i += 16)
            {
                body(i); body(i + 1); body(i + 2); body(i + 3);
                body(i + 4); body(i + 5); body(i + 6); body(i + 7);
                body(i + 8); body(i + 9); body(i + 10); body(i + 11);
                body(i + 12); body(i + 13); body(i + 14); body(i + 15);
            }

            // Covers the remainder. With count 37, the unrolled loop runs 0 to 31 and this loop
            // runs 32 to 36; a count of zero or less makes no call.
            for (; i < count; i++)
                body(i);
        }
    }
}
