using System;
using System.Threading;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class that exposes the time to the outside world.
    /// In this case, we return the actual system time.
    /// Mostly used to allow testing of other classes that might ordinarily rely on the sytem time.
    /// </summary>
    public class SystemClock : ITimeKeeper
    {
        /// <summary>
        /// Blocks the calling thread for the full span; test implementations of ITimeKeeper can
        /// replace this to avoid real waiting.
        /// </summary>
        public void Sleep(TimeSpan timeSpan)
        {
            Thread.Sleep(timeSpan);
        }

        public DateTime Now
        {
            get
            {
                // Local time, not UTC, so differences across a daylight-saving change can be off
                // by an hour.
                return DateTime.Now;
            }
        }
    }
}
