/*
 * Binds the shared keep-alive timer to an acquisition run: each tick or trigger sends the run id
 * and message through KeepAcquisitionRunAliveAsync.
 */
using System;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    public sealed class KeepAcquisitionRunAliveThread : KeepAliveThread, IKeepAcquisitionRunAliveThread
    {
        public KeepAcquisitionRunAliveThread(ICameraOffloadAcquisitionRun acquisitionRun, TimeSpan interval)
            : base((id, message) => acquisitionRun.KeepAcquisitionRunAliveAsync(id, message), interval)
        {
        }
    }
}
