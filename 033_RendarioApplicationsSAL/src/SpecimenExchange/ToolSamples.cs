/*
 * Holds empty AvailableSamples and AllowedSamples arrays, a settable ActiveSample, and read-only
 * IsAvailable and DefaultSample. The constructor ignores its arguments, and ActiveSampleChanged
 * discards every subscription.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ToolSamples : IToolSamples
    {
        public string[] AvailableSamples { get; } = new string[] { };
        public string[] AllowedSamples { get; } = new string[] { };
        public ToolSamples(ISessionInformation sessionInfo, string objectName)
        {

        }
        public bool IsAvailable { get; }
        public string ActiveSample { get; set; }
        public string DefaultSample { get; }
        public event EventHandler<EventArgs<string>> ActiveSampleChanged { add { } remove { } }

    }
}
