using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class to store all exception text from XT
    /// </summary>
    public static class ExceptionTextRepository
    {
        /// <summary>
        /// Various exception text indicating an argument was out of range
        /// </summary>
        public static string[] ArgumentOutOfRangeExceptions;

        /// <summary>
        /// Initializes instance of ExceptionTextRepository class.
        /// </summary>
        static ExceptionTextRepository()
        {
            // These are plain substrings matched case-sensitively against the message. Some
            // entries leave off their first letter, so either capital or small letter at the start
            // still matches.
            ArgumentOutOfRangeExceptions = new string[] { "alue is out of range", "alue outside bounds", "refused by optics engine", "no appropriate index was found", "is out-of-range", "argument out of logical limits", "outside limits" };
        }

        /// <summary>
        /// Check if exception is arguemnt out of range exception.
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static bool DoesMatchKnownArgumentOutOfRangeText(Exception exception)
        {
            // This throws NullReferenceException if exception is null.
            return DoesMatchKnownArgumentOutOfRangeText(exception.Message);
        }

        /// <summary>
        /// Check if string indicates an arguemnt out of range exception.
        /// </summary>
        /// <param name="exceptionMessage"></param>
        /// <returns></returns>
        public static bool DoesMatchKnownArgumentOutOfRangeText(string exceptionMessage)
        {
            foreach (string exception in ArgumentOutOfRangeExceptions)
            {
                // A match anywhere in the message counts, so a message that quotes one of these
                // phrases in another context also matches.
                if (exceptionMessage.Contains(exception))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
