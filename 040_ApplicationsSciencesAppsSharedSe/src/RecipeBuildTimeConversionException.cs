/*
 * An InvalidCastException subtype, so handlers for InvalidCastException also catch it while
 * callers can still target it alone.
 */
using System;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class RecipeBuildTimeConversionException : InvalidCastException
    {
        public RecipeBuildTimeConversionException()
        {
        }

        public RecipeBuildTimeConversionException(string message) : base(message)
        {
        }

        public RecipeBuildTimeConversionException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
