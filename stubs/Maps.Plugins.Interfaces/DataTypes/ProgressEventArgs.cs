// Stands in for the Maps host's event data of an acquisition progress change (a fraction, or null when none runs).
using System;

namespace Maps.Plugins.DataTypes
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double? progress)
        {
            Progress = progress;
        }

        public double? Progress { get; }
    }
}
