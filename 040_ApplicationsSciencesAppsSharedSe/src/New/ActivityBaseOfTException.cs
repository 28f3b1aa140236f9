using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Represents the base activity with a custom Exception type
    /// </summary>
    /// <typeparam name="TException">Type of Exception</typeparam>
    public abstract class ActivityBase<TException>: ActivityBase where TException : Exception
    {
        private static readonly LogMessage Log = new LogMessage("Sequencer", typeof(ActivityBase<TException>));
        
        /// <summary>
        /// Exception message template
        /// </summary>
        protected virtual string ExceptionMessageTemplate => $"Failed executing {Id} activity: {{0}}";

        /// <summary>
        /// Base constructor for cteating activity
        /// </summary>
        /// <param name="id">Activity id</param>
        /// <param name="statusUpdateService">Status update service</param>
        protected ActivityBase(string id, IStatusUpdateService statusUpdateService) : base(id, statusUpdateService)
        {
        }

        /// <summary>
        /// TException needs a public (string, Exception) constructor, or Activator throws a
        /// MissingMethodException.
        /// </summary>
        private void ThrowExecutionException(Exception originalException, string originalExceptionMessage) => 
            throw (Exception)Activator.CreateInstance(
                typeof(TException), 
                string.Format(ExceptionMessageTemplate, originalExceptionMessage), 
                originalException);

        private void ThrowExecutionException(Exception originalException) =>
            ThrowExecutionException(originalException, originalException.Message);
    }
}
