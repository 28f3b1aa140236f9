/*
 * Detector contract that exposes connection state, raises an event when it changes, and checks it
 * on demand.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface.Interface
{
    public interface IBioQuantumCameraDetectorASG
    {
        event EventHandler<BioQuantumConnectionChangedEventArgs> OnConnectionChanged;
        bool IsConnected { get; }
        (bool hasConnection, string message, string ipAddress) CheckConnection();
    }
}
