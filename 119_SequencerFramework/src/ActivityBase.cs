using System;

namespace SequencerFramework
{
    /// <summary>
    /// Generic version of ActivityBase that simplifies the creation of new activities
    /// by structuring the exception approach.
    /// </summary>
    /// <typeparam name="TException">Exception type used during exception wrap-around</typeparam>
    public abstract class ActivityBase<TException> : ActivityBase where TException : Exception
    {
        /// <summary>
        /// The template passes through string.Format, so the doubled braces leave a literal {0}
        /// that the wrapped exception's message fills in.
        /// </summary>
        protected virtual string ExceptionMessageTemplate => $"Failed executing {Id} activity: {{0}}";

        protected ActivityBase(string id, IReporting reporting, ILogging logging)
            : base(id, reporting, logging)
        {
        }

        private void ThrowExecutionException(Exception originalException, string originalExceptionMessage)
        {
            // TException needs a public constructor taking a string message and an inner
            // exception; otherwise Activator.CreateInstance throws instead of the wrapped error.
            throw (Exception)Activator.CreateInstance(typeof(TException),
                string.Format(ExceptionMessageTemplate, originalExceptionMessage), originalException);
        }

        /// <summary>
        /// Uses the original exception's own message as the detail text.
        /// </summary>
        private void ThrowExecutionException(Exception originalException)
        {
            ThrowExecutionException(originalException, originalException.Message);
        }
    }
}
