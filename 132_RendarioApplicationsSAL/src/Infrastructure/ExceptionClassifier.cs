/*
 * Turns exceptions caught from the platform into the exception types SAL callers expect.
 * GeneralHandling checks the exception in a fixed order: first the message text against
 * ExceptionTextRepository's out-of-range fragments, then an optional BoundsChecker on the value
 * that was being set, then the exception type. ArgumentOutOfRangeException, SALException and
 * ArgumentNullException are each wrapped around the original exception; anything else is returned
 * unchanged.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class BoundsChecker<T> where T : IComparable
    {
        public BoundsChecker(T value, Limits<T> limits)
        {
            valueOfInterest = value;
            this.limits = limits;
        }

        /// <summary>
        /// True only when value, Min and Max are all non-null and IsWithinLogicalLimits reports
        /// false. A null anywhere counts as "not outside", so no range exception is produced.
        /// </summary>
        public bool IsOutsideLogicalLimits()
        {
            return !isValueNull() &&
                !IsWithinLogicalLimits();
        }

        private T valueOfInterest;
        private Limits<T> limits;

        /// <summary>
        /// For a non-nullable value type T, comparing valueOfInterest with null is always false, so
        /// only the limit checks can make this return true.
        /// </summary>
        public bool isValueNull()
        {
            if (valueOfInterest == null || limits.Max == null || limits.Min == null)
            {
                return true;
            }
            return false;
        }
    }

    public static class ExceptionClassifier
    {
        public static Exception MatchExceptionText(Exception exception, string message)
        {
            // The type argument int only satisfies the IComparable constraint. With no
            // BoundsChecker, only the text and exception-type checks run.
            return GeneralHandling<int>(exception, message);
        }

        public static Exception MatchExceptionTextOrCheckBounds<T>(Exception exception, string message, T value, Limits<T> logicalLimits) where T : IComparable
        {
            var boundsChecker = new BoundsChecker<T>(value, logicalLimits);
            return GeneralHandling<T>(exception, message, boundsChecker);
        }

        internal static Exception GeneralHandling<T>(Exception exception, string message,
            BoundsChecker<T> boundsChecker = null) where T : IComparable
        {
            // The text check comes first, so a known out-of-range message wins even when the value
            // is within its logical limits. Only then does the bounds check get a chance to add
            // its suffix.
            if (ExceptionTextRepository.DoesMatchKnownArgumentOutOfRangeText(exception))
            {
                return new ArgumentOutOfRangeException(message, exception);
            }
            else if (boundsChecker != null &&
                boundsChecker.IsOutsideLogicalLimits())
            {
                message = message + " Value is outside of logical limits.";
                return new ArgumentOutOfRangeException(message, exception);
            }
            else if (exception is System.Runtime.InteropServices.COMException)
            {
                return new SALException(message, exception);
            }
            else if (exception is ArgumentNullException)
            {
                return new ArgumentNullException(message, exception);
            }
            // Unrecognised exceptions go back to the caller as the same instance, not wrapped.
            return exception;
        }
    }

    public static class ExceptionTextRepository
    {
        public static string[] ArgumentOutOfRangeExceptions;
        static ExceptionTextRepository()
        {
            // Fragments are matched as substrings, not whole messages. Dropping the leading letter
            // of "alue" lets "Value" and "value" both match, because Contains compares
            // case-sensitively.
            ArgumentOutOfRangeExceptions = new string[]
            {
                "alue is out of range",
                "alue outside bounds",
            
                // e.g., GunLens fail to set 10 (LPA)
                "refused by optics engine",
                // e.g., Source tilt has a limited ring of drivable space that comprises a configured index, so setting
                // a tilt value outside of the safe region results in the exception.
				"no appropriate index was found",
                // e.g., Rotation center "(1650.2476501409, 568.626365698216) is out-of-range"
                "is out-of-range",
                "argument out of logical limits",
                // Platform extensions, for example:
                // Power;1.409013E-07;outside limits;-1.000000E+100;1.000000E+04
                "outside limits"
            };
        }

        public static bool DoesMatchKnownArgumentOutOfRangeText(Exception exception)
        {
            return DoesMatchKnownArgumentOutOfRangeText(exception.Message);
        }

		public static bool DoesMatchKnownArgumentOutOfRangeText(string exceptionMessage)
		{
            // The first fragment found returns true. For example "Power;1.409013E-07;outside
            // limits;-1.000000E+100;1.000000E+04" matches "outside limits".
            foreach (string message in ArgumentOutOfRangeExceptions)
            {
                if (exceptionMessage.Contains(message))
                {
                    return true;
                }
            }
            return false;
		}
    }
}
