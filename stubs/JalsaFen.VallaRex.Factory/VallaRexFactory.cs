// Stand-in for VallaRexFactory, which connects to a live microscope: there is no instrument here, so creating one
// refuses; the program's offline instrument (Rendario.Applications.Common.Omp.Offline) is what runs on this machine.
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace JalsaFen.VallaRex
{
    public static class VallaRexFactory
    {
        /// <summary>The job offload timeout, in minutes, that a later connection would use; null keeps its default.</summary>
        public static int? JobOffloadTimeoutInMinutes { get; private set; }

        public static IInstrument CreateVallaRex(IOmpConfiguration configuration, bool simulate)
        {
            throw new NotSupportedException("No microscope is connected to this machine; start in offline mode.");
        }

        /// <summary>Nothing was connected, so there is nothing to release.</summary>
        public static void DestroyVallaRex()
        {
        }

        public static void OverrideJobOffloadTimeout(int timeoutInMinutes)
        {
            JobOffloadTimeoutInMinutes = timeoutInMinutes;
        }
    }
}
