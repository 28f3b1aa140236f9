/*
 * Event data for a connection change: the connected flag, the address and the disconnect reason.
 */
using System;
namespace Rendario.Applications.Common.Omp.Interface.Interface
{
    public sealed class BioQuantumConnectionChangedEventArgs : EventArgs
    {
        public bool Connected { get; set; }
        public string IPAddress { get; set; }
        public string DisconnectedReason { get; set; }
    }
}
