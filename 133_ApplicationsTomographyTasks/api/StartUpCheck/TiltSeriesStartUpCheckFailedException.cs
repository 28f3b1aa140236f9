// Added: the failure of a start-up check of a tilt series, written from the checks that throw it.
using System;

namespace Applications.Tomography.Tasks.Data.StartUpCheck
{
    public class TiltSeriesStartUpCheckFailedException : Exception
    {
        public TiltSeriesStartUpCheckFailedException(string message) : base(message)
        {
        }
    }
}
