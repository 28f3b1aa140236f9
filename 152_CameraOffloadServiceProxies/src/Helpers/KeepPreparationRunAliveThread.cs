/*
 * Binds the shared keep-alive timer to a preparation run: each tick or trigger sends the run id
 * and message through KeepPreparationRunAliveAsync.
 */
using System;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    public sealed class KeepPreparationRunAliveThread : KeepAliveThread, IKeepPreparationRunAliveThread
    {
        public KeepPreparationRunAliveThread(ICameraOffloadPreparationRun preparationRun, TimeSpan interval)
            : base((id, message) => preparationRun.KeepPreparationRunAliveAsync(id, message), interval)
        {
        }
    }
}
