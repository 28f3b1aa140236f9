using System;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// FastForwardClock is used to simulate hardware.
    /// </summary>
    public class FastForwardClock : ITimeKeeper
    {
        /// <summary>
        /// Static, so every FastForwardClock instance shares one simulated time. It starts at the
        /// time the type is first used.
        /// </summary>
        private static DateTime _rendarioTime = DateTime.Now;

        /// <summary>
        /// Advances the simulated time instead of sleeping.
        /// </summary>
        public void Sleep(TimeSpan timeSpan)
        {
            // Returns at once; simulated time moves forward by exactly the requested span.
            _rendarioTime = _rendarioTime.Add(timeSpan);
        }

        public DateTime Now
        {
            get { return _rendarioTime; }
        }
    }
}
