/*
 * Reports tool samples with fixed defaults: the constructor ignores its arguments, both sample
 * lists are empty arrays, IsAvailable is false and DefaultSample is null.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ToolSamples : IToolSamples
    {
        public string[] AvailableSamples { get; private set; } = new string[0];
        public string[] AllowedSamples { get; private set; } = new string[0];
        public ToolSamples(ISessionInformation sessionInfo, string objectName)
        {
        }
        public bool IsAvailable { get; private set; }
        public string ActiveSample { get; set; }
        public string DefaultSample { get; private set; }
        /// <summary>
        /// Subscriptions are dropped by the empty accessors, and setting ActiveSample raises
        /// nothing.
        /// </summary>
        public event EventHandler<global::Rendario.EventArgs<string>> ActiveSampleChanged
        { add { } remove { } }
    }
}
