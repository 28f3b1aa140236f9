using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Offline SuperX Shutter Mode.
    /// </summary>
    public class OfflineSuperXShutter : ISuperXShutter
    {
        /// <summary>
        /// Close Shutter.
        /// </summary>
        public void Close() => State = ShutterState.Closed;

        /// <summary>
        /// Open Shutter.
        /// </summary>
        public void Open() => State = ShutterState.Open;
        /// <summary>
        /// Get Shutter State.
        /// </summary>
        public ShutterState State { get; private set; } = ShutterState.Closed;
    }
}
