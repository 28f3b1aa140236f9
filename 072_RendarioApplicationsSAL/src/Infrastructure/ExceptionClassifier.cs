using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class for sorting various exceptions and classifying them into SALExceptions
    /// </summary>
    public static class ExceptionClassifier
    {
        /// <summary>
        /// Method for checking if an exception is an Argument OutOfRangeException
        /// </summary>
        /// <param name="exception">The exception to get sorted</param>
        /// <param name="message">The message for the exception</param>
        /// <returns>An exception to throw instead of what the method was given</returns>
        public static Exception MatchExceptionText(Exception exception, string message)
        {
          // The type argument int is only there to satisfy the generic constraint; with no bounds
          // checker the check is skipped.
          return  GeneralHandling<int>(exception, message);
        }

        /// <summary>
        /// Method for checking if an exception is an Argument OutOfRangeException or checking the bounds
        /// </summary>
        /// <remarks>This is being used for checking a a parameter that only takes an enum
        /// therefor sending an int will cause an exception because ints are technically
        /// enums. </remarks>
        /// <typeparam name="T">The type of value being given, must implement IComparable</typeparam>
        /// <param name="exception">The exception to get sorted</param>
        /// <param name="message">The message for the exception</param>
        /// <param name="value">Null by default, is used for checking bounds, value to be checked</param>
        /// <param name="logicalLimits">Null by default, is used for checking bounds, value's logical limits</param>
        /// <returns>An exception to throw instead of what the method was given</returns>
        public static Exception MatchExceptionTextOrCheckBounds<T>(Exception exception, string message, T value, Limits<T> logicalLimits ) where T : IComparable
        {
            // The bounds are only looked at in GeneralHandling after the text match fails.
            BoundsChecker<T> boundsChecker = new BoundsChecker<T>(value, logicalLimits);

            return GeneralHandling<T> (exception, message, boundsChecker);

        }

        /// <summary>
        /// The order matters: known range text comes first, then the bound check, then COM errors
        /// become SALException, then null errors. Any other exception is returned unchanged.
        /// </summary>
        internal static Exception GeneralHandling<T>(Exception exception, string message, BoundsChecker<T> boundsChecker = null) where T : IComparable
        {
            //This being first because Hexapole and Liquid Nitrogen I both throw com exceptions but contain the text of interest
            //so it has to be checked first.
            if (ExceptionTextRepository.DoesMatchKnownArgumentOutOfRangeText(exception))
            {
                return new ArgumentOutOfRangeException(message, exception);
            }

            if (boundsChecker != null && boundsChecker.IsOutsideLogicalLimits())
            {
                // For example, a message "Set failed." becomes "Set failed. Value is outside of
                // logical limits.".
                message += " Value is outside of logical limits.";
                return new ArgumentOutOfRangeException(message, exception);
            }


            // A COMException that is neither range text nor outside the limits is reported as a
            // general SAL error.
            if (exception is System.Runtime.InteropServices.COMException)
            {
                return new SALException(message, exception);
            }

            // Thrown by sending null to a property that can't accept null
            if (exception is ArgumentNullException)
            {
                return new ArgumentNullException(message, exception);
            }
            // The original exception is returned, not wrapped, so the caller keeps its type.
            return exception;
        }
    }
}
