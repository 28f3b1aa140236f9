using System;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Simple helper for wrapping SLEEP or Waits.
    /// The time keeper can be replaced for simulated hardware tests.
    /// </summary>
    public static class Clock
    {
        /// <summary>
        /// Defaults to real time until SetTimeKeeper replaces it. The field is not synchronized, so
        /// swap it before other threads use the clock.
        /// </summary>
        private static ITimeKeeper _timeKeeper = new SystemClock();

        public static void Sleep(int milliSecs)
        {
            Sleep(TimeSpan.FromMilliseconds(milliSecs));
        }

        public static void Sleep(TimeSpan timeSpan)
        {
            _timeKeeper.Sleep(timeSpan);
        }

        public static DateTime Now
        {
            get { return _timeKeeper.Now; }
        }

        /// <summary>
        /// Allows hardware simulation to change the time.
        /// </summary>
        public static void SetTimeKeeper(ITimeKeeper aTimeKeeper)
        {
            // A null argument is stored as is, and later Sleep or Now calls then fail.
            _timeKeeper = aTimeKeeper;
        }
    }

}
