using System;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Exception containing both, Try and Finally, executions while each one separately would have been thrown
    /// </summary>
    public class TryFinallySequenceException : AggregateException
    {
        /// <summary>
        /// Initializes an instance of <see cref="TryFinallySequenceException"/>
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="tryException">Try operation exception</param>
        /// <param name="finallyException">Finally operation exception</param>
        public TryFinallySequenceException(string message, Exception tryException, Exception finallyException)
            : base(message, tryException, finallyException)
        {
        }
    }
}
