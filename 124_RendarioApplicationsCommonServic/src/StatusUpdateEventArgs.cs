using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// A status posted to the user, with its progress when it has one.
    /// </summary>
    public class StatusUpdateEventArgs : EventArgs
    {
        public StatusUpdateEventArgs(string message, double? progressAsPercentage)
        {
            Message = message;
            ProgressAsPercentage = progressAsPercentage;
        }

        public string Message { get; }

        public double? ProgressAsPercentage { get; }
    }
}
