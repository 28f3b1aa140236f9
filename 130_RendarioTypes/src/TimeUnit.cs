using System;
using Rendario.Types;

namespace Common.Utility
{
    /// <summary>
    /// Units of time; the base is the second.
    /// </summary>
    [Serializable]
    public sealed class TimeUnit : PhysicalUnit
    {
        public static readonly TimeUnit Seconds = new TimeUnit("Seconds", "s", 1.0);

        private TimeUnit(string name, string abbreviation, double factor) : base(name, abbreviation, factor)
        {
        }
    }
}
