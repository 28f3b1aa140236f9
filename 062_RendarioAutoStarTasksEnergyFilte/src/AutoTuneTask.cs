/*
 * Wraps a pointer to an unmanaged auto-tune task in a managed object. Disposal mirrors
 * AdjustZeroLossPeakTask: local cleanup runs only when disposing, and base class disposal always
 * follows.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    public class AutoTuneTask : DisposableAutoTuneTaskBase, IAutoTuneTask
    {
        public unsafe AutoTuneTask(Unmanaged.IAutoTuneTask* pTask) : base(pTask)
        {
        }

        unsafe void _Dispose() 
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
        {
            // Finalizer path skips the local cleanup step and defers entirely to the base class.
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
                // In finally so the base release is not lost when _Dispose throws.
                base.Dispose(true);
            }
        }
    }
}
