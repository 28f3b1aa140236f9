/*
 * Bundles the exception from a try step and the one from its finally step into a single
 * AggregateException.
 */
using System;

namespace SequencerFramework
{
    public class TryFinallySequenceException : AggregateException
    {
        public TryFinallySequenceException(string message, Exception tryException, Exception finallyException)
            : base(message, tryException, finallyException)
        {
        }
    }
}
