/*
 * Wraps a pointer to an unmanaged adjust-zero-loss-peak task in a managed object. The pointer goes
 * to the base class at construction, and disposal follows the disposing/finalizing split so the
 * base class release runs last.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    public class AdjustZeroLossPeakTask : DisposableAdjustZeroLossPeakTaskBase, IAdjustZeroLossPeakTask
    {
        /// <summary>
        /// pTask is handed straight to the base class and not stored here.
        /// </summary>
        public unsafe AdjustZeroLossPeakTask(Unmanaged.IAdjustZeroLossPeakTask* pTask) : base(pTask)
        {
        }

        unsafe void _Dispose() 
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
        {
            // Finalizer path: the local cleanup step is skipped and only the base class releases
            // its state.
            if (!disposing) 
            {
                base.Dispose(false);
                return;
            }
            try 
            {
                _Dispose();
            }
            finally 
            {
                // Placed in finally so base disposal still runs if _Dispose throws.
                base.Dispose(true);
            }
        }
    }
}
